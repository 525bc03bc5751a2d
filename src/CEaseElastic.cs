using UnityEngine;

/// <summary>
/// Runs its inner action with an elastic ease on its progress; the inner action ends exactly at
/// its end value.
/// </summary>
public class CEaseElastic : CAction
{
	private CAction m_InnerAction;
	private EaseType m_eEaseType;
	private const float PERIOD = 0.3f;

	public void actionWithAction(CAction action, EaseType type)
	{
		m_InnerAction = action;
		m_eEaseType = type;
	}

	public override void startAction()
	{
		m_InnerAction.startAction();
		m_fDuration = m_InnerAction.m_fDuration;
		base.startAction();
	}

	public override void update(float progress)
	{
		float eased = progress;
		if(progress > 0.0f && progress < 1.0f)
		{
			switch(m_eEaseType)
			{
			case EaseType.EaseIn:
				eased = easeIn(progress);
				break;
			case EaseType.EaseOut:
				eased = 1.0f - easeIn(1.0f - progress);
				break;
			case EaseType.EaseInOut:
				eased = (progress < 0.5f) ? easeIn(progress * 2.0f) / 2.0f : 1.0f - easeIn(2.0f - progress * 2.0f) / 2.0f;
				break;
			}
		}
		m_InnerAction.update(eased);
		if(progress >= 1.0f)
		{
			m_InnerAction.m_eState = ActionState.ActionComplete;
		}
	}

	// Grows as a sine wave whose swing doubles every tenth of the way, ending at 1.
	private float easeIn(float t)
	{
		return -Mathf.Pow(2.0f, 10.0f * (t - 1.0f)) * Mathf.Sin((t - 1.0f - PERIOD / 4.0f) * 2.0f * Mathf.PI / PERIOD);
	}
}
