using UnityEngine;

/// <summary>
/// A tappable button; a tap goes to the manager that took it in GUIItemsManager.Init.
/// </summary>
public class GUIItem : MonoBehaviour
{
	public GUIItemsManager m_Manager;

	void OnMouseUpAsButton()
	{
		if(m_Manager != null)
		{
			m_Manager.OnSelectedEvent(this);
		}
	}
}
