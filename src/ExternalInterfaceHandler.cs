using UnityEngine;

/// <summary>
/// Hands each request to the native plugin and its answer ("true"/"false", or the leaderboard's
/// lines for Send_Score) to the caller's receiver, with the request's type and id.
/// </summary>
public class ExternalInterfaceHandler
{
	public delegate void RequestReceiver(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

	private static ExternalInterfaceHandler m_Instance;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = new ExternalInterfaceHandler();
			}
			return m_Instance;
		}
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId = "", RequestReceiver receiver = null)
	{
		// Once remove-ads is paid, ad requests stop here.
		if(PlayerPrefs.GetInt("IsRemoveAdsSucceed") == 1 && reqType >= eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads && reqType <= eEXTERNAL_REQ_TYPE.Hide_FullScreen_Ads)
		{
			return;
		}
		string receivedStatus = UoToX.SendRequest(reqType, requestedId);
		if(receiver != null)
		{
			receiver(reqType, requestedId, receivedStatus);
		}
	}
}
