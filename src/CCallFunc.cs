using UnityEngine;

/// <summary>
/// Calls its callback once and completes.
/// </summary>
public class CCallFunc : CAction
{
	public delegate void CallBack();

	private CallBack m_CallBack;

	public void actionWithCallBack(CallBack cb)
	{
		m_CallBack = cb;
	}

	public override void update(float progress)
	{
		m_CallBack();
	}
}
