/*
 * Drives a toggle screen for the "PushNotification" preference. Start and every tap redraw two
 * on/off button pairs and their labels from the stored value. A tap on the off or on base button
 * first writes 0 or 1.
 */
using UnityEngine;

public class NotificationsMenuManager : GUIItemsManager 
{
	public GameObject OffBtnBase;
	public GameObject OffBtnTop;
	public GameObject OnBtnBase;
	public GameObject OnBtnTop;

	public GameObject OnText;
	public GameObject OffText;

	void Start () 
	{
		Init ();
		checkForPostNotification ();
	}
	
	/// <summary>
	/// Any positive stored value counts as enabled. Enabled shows the Off base and the On top with
	/// the Off label blue; disabled swaps each of these.
	/// </summary>
	private void checkForPostNotification()
	{
		bool isPostEnabled = false;
		int tempValue = PlayerPrefs.GetInt ("PushNotification");
		if (tempValue > 0) {
			isPostEnabled = true;
		}

		if (isPostEnabled) {
			OffText.guiText.material.color = Color.blue;
			OnText.guiText.material.color = Color.white;
			OffBtnBase.SetActive(true);
			OffBtnTop.SetActive(false);
			OnBtnBase.SetActive(false);
			OnBtnTop.SetActive(true);
		} else {
			OnText.guiText.material.color = Color.blue;
			OffText.guiText.material.color = Color.white;
			OffBtnBase.SetActive(false);
			OffBtnTop.SetActive(true);
			OnBtnBase.SetActive(true);
			OnBtnTop.SetActive(false);
		}
	}

	/// <summary>
	/// Taps on any other item only redraw the current state.
	/// </summary>
	public override void OnSelectedEvent (GUIItem item) 
	{
		if (item.name == "NotificationOffBaseBtn") {
			PlayerPrefs.SetInt ("PushNotification", 0);
		} else if (item.name == "NotificationOnBaseBtn") {
			PlayerPrefs.SetInt ("PushNotification", 1);
		}
		checkForPostNotification ();
	}

	void Update () 
	{
	}
}
