using UnityEngine;

/// <summary>
/// Moves the target's position to (x, y); z stays.
/// </summary>
public class CMoveTo : CAction
{
	private Vector2 m_vEndPos;
	private Vector3 m_vStartPos;

	public void actionWith(GameObject target, Vector2 pos, float duration)
	{
		m_Target = target;
		m_vEndPos = pos;
		m_fDuration = duration;
	}

	protected override void takeStartValues()
	{
		m_vStartPos = m_Target.transform.position;
	}

	public override void update(float progress)
	{
		// Weighted so that progress 1 lands exactly on the end.
		m_Target.transform.position = new Vector3(m_vStartPos.x * (1.0f - progress) + m_vEndPos.x * progress,
		                                          m_vStartPos.y * (1.0f - progress) + m_vEndPos.y * progress,
		                                          m_vStartPos.z);
	}
}
