using UnityEngine;

/// <summary>
/// Runs the actions handed to it one after another; each starts when the one before completes.
/// </summary>
public class CSequence : CAction
{
	private CAction[] m_arrActions;
	private int m_iCurrentAction;

	public void actionWithActions(params CAction[] actions)
	{
		m_arrActions = actions;
	}

	public override void startAction()
	{
		m_eState = ActionState.ActionRun;
		m_iCurrentAction = 0;
		m_arrActions[0].startAction();
		startNextIfComplete();
	}

	public override void stepAction(float deltaTime)
	{
		m_arrActions[m_iCurrentAction].stepAction(deltaTime);
		startNextIfComplete();
	}

	// Actions that end as they start (the callbacks) run on in the same step.
	private void startNextIfComplete()
	{
		while(m_arrActions[m_iCurrentAction].m_eState == ActionState.ActionComplete)
		{
			m_iCurrentAction++;
			if(m_iCurrentAction >= m_arrActions.Length)
			{
				m_eState = ActionState.ActionComplete;
				return;
			}
			m_arrActions[m_iCurrentAction].startAction();
		}
	}
}
