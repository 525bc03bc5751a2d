/*
 * Names the kinds of external request: in-app purchases, showing and hiding ads, scores,
 * achievements, social sharing, rating, more games and quitting.
 */
using System;

/// <summary>
/// Type of the external request
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	InAppConsumable,
	InAppNonConsumable,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Show_FullScreen_Ads,
	Hide_Banner_Ads,
	Hide_FullScreen_Ads,
	Send_Score,
	Send_Achievement,
	Send_Flurry,
	Show_Score,
	Show_Achievement,
	RateApplication,
	ShowPopup,
	Facebook,
	Twitter,
	MoreGames,
	ApplicationQuit
}
