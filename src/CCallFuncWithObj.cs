using UnityEngine;

/// <summary>
/// Calls its callback once with the object it was given and completes.
/// </summary>
public class CCallFuncWithObj : CAction
{
	public delegate void CallBack(GameObject obj);

	private CallBack m_CallBack;
	private GameObject m_Object;

	public void actionWithCallBack(CallBack cb, GameObject obj)
	{
		m_CallBack = cb;
		m_Object = obj;
	}

	public override void update(float progress)
	{
		m_CallBack(m_Object);
	}
}
