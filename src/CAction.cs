using UnityEngine;

/// <summary>
/// Base of the actions that animate a target. Nothing moves until runAction; a timed action then
/// runs over its duration in game time and ends ActionComplete. An action inside a sequence or an
/// ease is run by that action instead of by its own Update.
/// </summary>
public class CAction : MonoBehaviour
{
	public ActionState m_eState		= ActionState.ActionNotRunning;

	protected GameObject m_Target;
	public float m_fDuration;
	private float m_fElapsed;
	private bool m_bRunByItself;

	public void runAction()
	{
		m_bRunByItself = true;
		startAction();
	}

	public virtual void startAction()
	{
		m_fElapsed = 0.0f;
		m_eState = ActionState.ActionRun;
		takeStartValues();
		if(m_fDuration <= 0.0f)
		{
			stepAction(0.0f);
		}
	}

	public virtual void stepAction(float deltaTime)
	{
		m_fElapsed += deltaTime;
		float progress = (m_fDuration > 0.0f) ? Mathf.Min(m_fElapsed / m_fDuration, 1.0f) : 1.0f;
		update(progress);
		if(progress >= 1.0f)
		{
			m_eState = ActionState.ActionComplete;
		}
	}

	// Called when the action starts, to read the target's values at that moment.
	protected virtual void takeStartValues()
	{
	}

	// Applies the progress, 0 at the start and 1 at the end; an ease may pass values outside.
	public virtual void update(float progress)
	{
	}

	void Update()
	{
		if(m_bRunByItself && m_eState == ActionState.ActionRun)
		{
			stepAction(Time.deltaTime);
		}
	}
}
