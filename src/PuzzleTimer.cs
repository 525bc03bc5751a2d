/*
 * Keeps a level's play time in seconds, writes it as mm:ss to the timer label and saves it to
 * PlayerPrefs at back-button, puzzle and level points. The clock advances only while
 * m_bupdateTimer is set. On completion, a signed-in player's whole seconds are sent as a score,
 * and the answer fills the five leaderboard slots.
 */
using UnityEngine;

/// <summary>
/// The level clock on the GamePlayManager object, with the leaderboard fields that the level
/// popup reads after the level's time is sent.
/// </summary>
public class PuzzleTimer : MonoBehaviour
{
	public GameObject PlayAreaTimerText;

	public bool m_bupdateTimer;
	public string m_stextTime				= "00:00";

	public string[] photoUrlList			= { "", "", "", "", "" };
	public string[] plyrNamelList			= { "", "", "", "", "" };
	public int photoUrlIndex;
	public string localPlyrRnk				= string.Empty;
	public bool isURLUpdated;

	private float m_fLevelTime;

	public void Start()
	{
		m_fLevelTime = 0.0f;
		ShowTime();
	}

	void Update()
	{
		if(m_bupdateTimer)
		{
			m_fLevelTime += Time.deltaTime;
			ShowTime();
		}
	}

	private void ShowTime()
	{
		int seconds = (int)m_fLevelTime;
		// Example: 125.7 seconds truncates to 125 and prints "02:05"; 100 minutes or more would
		// print three digits.
		m_stextTime = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
		PlayAreaTimerText.guiText.text = m_stextTime;
	}

	public void checkBackBtnClicked()
	{
		m_fLevelTime = 0.0f;
		// The saved time is restored only after a back press; otherwise the clock restarts at
		// zero.
		if(PlayerPrefs.GetInt("backButtonClicked") == 1)
		{
			m_fLevelTime = PlayerPrefs.GetFloat(GlobalVariables.LEVELTIME);
		}
		ShowTime();
	}

	public void onBackButtonClick()
	{
		PlayerPrefs.SetFloat(GlobalVariables.LEVELTIME, m_fLevelTime);
		PlayerPrefs.SetInt("backButtonClicked", 1);
	}

	public void OnPuzzleComplete()
	{
		m_bupdateTimer = false;
	}

	public void OnPuzzleContinue()
	{
		m_bupdateTimer = true;
	}

	public void NextPuzzle()
	{
		PlayerPrefs.SetFloat(GlobalVariables.LEVELTIME, m_fLevelTime);
	}

	public void NextLevel(int level)
	{
		m_fLevelTime = 0.0f;
		PlayerPrefs.SetFloat(GlobalVariables.LEVELTIME, 0.0f);
		ShowTime();
	}

	public void LevelCompleted(int level)
	{
		m_bupdateTimer = false;
		ShowTime();
		PlayerPrefs.SetFloat("localTimeOfLev_" + level, m_fLevelTime);
		if(PlayerPrefs.GetString("signinSuccessofFailed") == "SUCCESS")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, string.Empty + (int)m_fLevelTime, OnScoreSent);
		}
	}

	/// <summary>
	/// The board answers the player's rank, then a "name|photo URL" line for each of its best
	/// times, best first.
	/// </summary>
	private void OnScoreSent(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		if(receivedStatus == "false")
		{
			return;
		}
		string[] lines = receivedStatus.Split('\n');
		localPlyrRnk = lines[0];
		// Example: "3\nA|u\nB|v" splits into three lines, so photoUrlIndex is 2 and slots 2 to 4
		// are cleared.
		photoUrlIndex = Mathf.Min(lines.Length - 1, 5);
		for(int i = 0; i < 5; i++)
		{
			// Each entry line needs a '|' for entry[1] to exist.
			string[] entry = (i < photoUrlIndex) ? lines[i + 1].Split('|') : new string[] { "", "" };
			plyrNamelList[i] = entry[0];
			photoUrlList[i] = entry[1];
		}
		isURLUpdated = true;
	}
}
