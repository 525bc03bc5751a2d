using UnityEngine;

/// <summary>
/// Base of every screen: takes the GUIItems beneath it and receives their taps by name.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public void Init()
	{
		TakeItems(transform);
	}

	// A child that holds a manager of its own keeps its items for that manager.
	private void TakeItems(Transform parent)
	{
		for(int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if(child.GetComponent<GUIItemsManager>() != null)
			{
				continue;
			}
			GUIItem item = child.GetComponent<GUIItem>();
			if(item != null)
			{
				item.m_Manager = this;
			}
			TakeItems(child);
		}
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}
}
