/*
 * Central string keys and integer codes. XMLDataManager uses the same strings for LevelNumber,
 * PuzzleNumber and the per-star counts as literal PlayerPrefs keys, so a value changed here must
 * also be changed there.
 */
using UnityEngine;

public static class GlobalVariables
{
	public const string LEVELNUMBER				=  "LevelNumber";
	public const string PUZZLENUMBER			= "PuzzleNumber";
	
	public const string LEVELTIME				= "LevelTime";
	public const string REVEALWORDCOUNT			= "RevealWordCount";
	public const string DELETEWORDCOUNT			= "DeleteWordCount";
	public const string SKIPLEVELCOUNT			= "SkipWordCount";
	public const string TILESREPOSITIONCOUNT	= "TilesRepositionCount";
	public const string REVEALHALFWORDCOUNT		= "RevealHalfWordCount";
	
	public const string ISFIRSTTIME				= "IsFirstTime";
	
	/// <summary>
	/// Each per-star key holds the index that XMLDataManager uses to pick the next puzzle from that
	/// star's pool.
	/// </summary>
	public const string Curr_3STARCOUNT			= "3StarCount";
	public const string Curr_4STARCOUNT			= "4StarCount";
	public const string Curr_5STARCOUNT			= "5StarCount";
	public const string Curr_6STARCOUNT			= "6StarCount";
	public const string Curr_7STARCOUNT			= "7StarCount";
	public const string Curr_TOTALSTAR			= "TotalNumberOfStars";
	
	public const string SETTINGS_PUSHNOTIFICATION =  "PushNotification";
	public const string SETTINGS_AVATARS 		=  "Avatars";

	public const int POWERUP_PERDAY_INCREMENTVALUE =  5;
	
	/// <summary>
	/// The button codes and the event codes below both reuse 1 to 3, so a value on its own does not
	/// tell which group it belongs to.
	/// </summary>
	public const int SKIPBUTTON					=	1;
	public const int REVEALBUTTON				=	2;
	public const int REVEALHALFWORDBUTTON		=	3;
	
	public const int LEVELCOMPLETED				= 1;
	public const int PUZZLECOMPLETED			= 2;
	public const int SKIPBUTTONCLICKED			= 3;
	public const int GAMECOMPLETED				= 4;
	
	public const string TOTALAVALIABLECOIN		= "TotalAvaliableCoin";

	private static bool	_Sample = false;
	public static bool SAMPLEBOOL {
		get {
			return _Sample;
		}
		set {
			_Sample = value;
		}
	
	}
}//GlobalVariables
