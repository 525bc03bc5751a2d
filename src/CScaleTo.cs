using UnityEngine;

/// <summary>
/// Takes the target's localScale to the given scale.
/// </summary>
public class CScaleTo : CAction
{
	private Vector3 m_vEndScale;
	private Vector3 m_vStartScale;

	public void actionWith(GameObject target, Vector3 scale, float duration)
	{
		m_Target = target;
		m_vEndScale = scale;
		m_fDuration = duration;
	}

	protected override void takeStartValues()
	{
		m_vStartScale = m_Target.transform.localScale;
	}

	public override void update(float progress)
	{
		// Weighted so that progress 1 lands exactly on the end.
		m_Target.transform.localScale = m_vStartScale * (1.0f - progress) + m_vEndScale * progress;
	}
}
