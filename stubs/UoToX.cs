// Stand-in for the phone's native plugin and the services behind it: Google Play Games sign-in and
// leaderboard, Facebook, the app store, ads and popups. None of them is rebuilt; it prints one line
// for what it does and answers as the native side does, by SendMessage to the object named by
// APP_SetGameObjectName or through the answer that ExternalInterfaceHandler hands to its receiver.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class UoToX
{
	private const string PLAYER_NAME = "Player";

	private static string m_strGameObjectName = string.Empty;
	private static bool m_bStorePaid;
	private static List<int> m_arrScores = new List<int>();

	/// <summary>
	/// The native side as the app finds it at launch: no object named, nothing on the board, the
	/// store unpaid.
	/// </summary>
	public static void Reset()
	{
		m_strGameObjectName = string.Empty;
		m_bStorePaid = false;
		m_arrScores.Clear();
	}

	/// <summary>
	/// The store always answers unpaid; only a test's own call makes it answer paid.
	/// </summary>
	public static void StoreAnswersPaid(bool paid)
	{
		m_bStorePaid = paid;
	}

	public static void APP_SetGameObjectName(string name)
	{
		m_strGameObjectName = name;
	}

	public static void GameSignIn()
	{
		Debug.Log("[gpgs] signed in as " + PLAYER_NAME);
		Answer("SignInSuccessOrFailed", "SUCCESS");
	}

	public static void GPG_SignOut()
	{
		Debug.Log("[gpgs] signed out");
	}

	public static void FB_Login()
	{
		Debug.Log("[facebook] logged in as " + PLAYER_NAME);
		Answer("FaceBookLoginOrLogOut", "SUCCESS");
	}

	public static void FB_Logout()
	{
		Debug.Log("[facebook] logged out");
		Answer("FaceBookLoginOrLogOut", "FAILED");
	}

	public static void iosPostPictureOnFB(string path, string message)
	{
		if(File.Exists(path))
		{
			Debug.Log("[facebook] posted " + path + " (" + new FileInfo(path).Length + " bytes): " + message);
		}
		else
		{
			Debug.Log("[facebook] nothing posted: no picture at " + path);
		}
	}

	/// <summary>
	/// Answers a request of ExternalInterfaceHandler: "true" or "false", or for a score the rank
	/// and a "name|photo URL" line for each of the best five times kept.
	/// </summary>
	public static string SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId)
	{
		switch(reqType)
		{
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
		case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			Debug.Log("[store] " + reqType + " product " + requestedId + ": " + (m_bStorePaid ? "paid" : "not paid"));
			return m_bStorePaid ? "true" : "false";
		case eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads:
		case eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads:
		case eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads:
		case eEXTERNAL_REQ_TYPE.Hide_Banner_Ads:
		case eEXTERNAL_REQ_TYPE.Hide_FullScreen_Ads:
			Debug.Log("[ads] " + reqType);
			return "true";
		case eEXTERNAL_REQ_TYPE.Send_Score:
			int seconds = int.Parse(requestedId);
			m_arrScores.Add(seconds);
			List<int> board = new List<int>(m_arrScores);
			board.Sort();
			int rank = board.IndexOf(seconds) + 1;
			Debug.Log("[gpgs] time " + seconds + " s sent: rank " + rank + " of " + board.Count);
			string answer = string.Empty + rank;
			for(int i = 0; i < board.Count && i < 5; i++)
			{
				answer += "\n" + PLAYER_NAME + " " + (board[i] / 60) + ":" + (board[i] % 60).ToString("00") + "|";
			}
			return answer;
		case eEXTERNAL_REQ_TYPE.ShowPopup:
			Debug.Log("[popup] " + requestedId + " -> yes");
			Answer("RefreshBtnCallBack", "TRUE");
			return "true";
		case eEXTERNAL_REQ_TYPE.RateApplication:
			Debug.Log("[popup] " + requestedId + " -> yes: the store's rating page opens");
			return "true";
		default:
			Debug.Log("[native] " + reqType + " " + requestedId + ": not handled");
			return "false";
		}
	}

	private static void Answer(string method, string result)
	{
		GameObject receiver = GameObject.Find(m_strGameObjectName);
		if(receiver == null)
		{
			Debug.Log("[native] no object named '" + m_strGameObjectName + "' for " + method);
			return;
		}
		receiver.SendMessage(method, result);
	}
}
