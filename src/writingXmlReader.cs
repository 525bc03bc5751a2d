/*
 * A hand-rolled reader for the game's XML text assets. It normalises spacing, splits the text on
 * spaces, '=', '>' and newlines, and sorts each token as an opening tag, a closing tag, an
 * attribute name or a quoted value. Values are collected by position, and a token containing '/'
 * ends an element, which is then dispatched by tag name to GamePlayManagerScript. tagList,
 * valueList and attributesList are shared by both parse methods and persist between calls.
 */
using UnityEngine;
using System.Collections;

public class writingXmlReader : MonoBehaviour 
{
	/// <summary>
	/// This object must carry a GamePlayManagerScript, which receives every parsed record.
	/// </summary>
	public GameObject GamePlayManager;
	
	public TextAsset[] _arrLevelData;
	public TextAsset[] _arrLevelconditiondata;
	
	private bool initialized;
	private string readText;
	private bool levelloaded;
	
	private string firstword, secondword, thirdword, fourthword;
	private int language,qtype,star,Tilecount,levelnumber,starneededfornextlevel,
	threestarlevel,fourstarlevel,fivestarlevel,sixstarlevel,sevenstarlevel,
				TotalPuzzles,thirtysixblock,nineblock;
		
	
	private string backbuttonname,maingamename,
				levelname,subname;
	
	// Things for XML reading.
	
	private ArrayList tagList = new ArrayList();
	private ArrayList attributesList = new ArrayList();
	private ArrayList valueList = new ArrayList();
	
	// Use this for initialization
	void Start () 
	{
		initialized=false;
	}
	// Update is called once per frame
	void LateUpdate ()
	{
	}
	private void Init()
	{
	}
	void Update()
	{
		if (!initialized) 
		{
			initialized = true;
			
			Init();
		}
	}
	public void DataParsingAccordingToLevelNo(int levelno,int sublevel,int language)
	{
		Parse(levelno,sublevel,language);
	}
	public void Parse(int whichLevel, int requiredsublevel, int requiredlanguage)
	{
		// whichLevel is 1-based, so 1 reads the first puzzle asset.
		readText=_arrLevelData[whichLevel-1].text;
		string tagname = null;
		string attributename = null;
		string AttributesValue = null;
		levelloaded=false;
		readText.Trim();// Trim this in both left and right.

		// Collapsing runs of spaces keeps tokens whole. The '=' rules below then join name and
		// value, so a = "1" becomes a="1", which splits into a and "1".
		while (readText.Contains("  "))
		{
			readText=readText.Replace("  "," ");
		}
		readText=readText.Replace("< ","<");
		// Puts the self-closing slash in its own token, so "2"/> becomes "2" /> and the last value
		// is read before the element ends.
		readText=readText.Replace("\"/","\" /");
		readText=readText.Replace("< ","<");
		readText=readText.Replace(" = ","=");
		readText=readText.Replace("= ","=");
		readText=readText.Replace(" =","=");
		// Tabs are deleted, not turned into spaces, so a="1"<tab>b="2" would become a="1"b="2" and
		// yield the token "1"b.
		readText=readText.Replace("\t",string.Empty);
			
		string[] wordshandler=readText.Split(new[] {' ','=','>','\n'});
		// Reading the conversion and pushing all the calues to
		//respectivelists
		foreach (string tagval in wordshandler)
		{
			if (tagval!=string.Empty && tagval!=null)
			{
				// An opening tag starts a new record, so values left from the previous element are
				// dropped here.
				if (tagval.IndexOf("<")!=-1 && tagval.IndexOf("/")==-1)
				{
					// Put the tag to tag list
					tagname=tagval.Replace("<",string.Empty);
					tagname=tagname.Replace(" ",string.Empty);
					tagList.Add(tagname);
					valueList.Clear();
					attributesList.Clear();
				}
				if(tagval.IndexOf("<")!=-1 && tagval.IndexOf("/")!=-1)
				{
					tagname=tagval.Replace("</",string.Empty);
					tagList.RemoveAt(tagList.Count-1);
					// find the tag and remove it
				}
				else if(tagval.IndexOf("<")==-1 && tagval.IndexOf("\"")==-1 && tagval.IndexOf("/")==-1)
				{
					attributename=tagval;
					attributesList.Add(attributename);
				}
				else if(tagval.IndexOf("/")!=-1)
				{
					// The lone slash token adds an empty trailing value. A slash inside a quoted
					// value would end the record early.
					AttributesValue=tagval.Replace("/",string.Empty);
					AttributesValue=AttributesValue.Replace("\"",string.Empty);
					valueList.Add(AttributesValue);
					if(tagname=="Question")
					{
						 // Attributes are read by position, not by name: the second value is the
						 // star count (also kept as qtype), and values three to six are the four
						 // words. TryParse leaves 0 when the text is not a number.
						 int.TryParse(valueList[1].ToString(),out qtype);
						 int.TryParse(valueList[1].ToString(),out star); // Convert the value from string to int.
						
						firstword=valueList[2].ToString();
						secondword=valueList[3].ToString();
						thirdword=valueList[4].ToString();
						fourthword=valueList[5].ToString();
						
						GamePlayManagerScript _GamePlayScript=GamePlayManager.GetComponent<GamePlayManagerScript>();
						_GamePlayScript.DataFromXML(star,firstword,secondword,thirdword,fourthword);
						
					}
					else if(tagname=="GUI")
					{
						// GUI records need at least four values, which are passed on in the same
						// order.
						backbuttonname=valueList[0].ToString();
						levelname=valueList[1].ToString();
						maingamename=valueList[2].ToString();
						subname=valueList[3].ToString();
						
						GamePlayManagerScript _GamePlayScript=GamePlayManager.GetComponent<GamePlayManagerScript>();
						_GamePlayScript.guiContentDatafromXML(backbuttonname,levelname,maingamename,subname);
					}
					valueList.Clear();
					attributesList.Clear();
					// This pop balances the push made by the element's opening tag; a pop on an
					// empty list throws.
					tagList.RemoveAt(tagList.Count-1);
				}
				else if(tagval.IndexOf("\"")!=-1)
				{
					AttributesValue=tagval.Replace("\"",string.Empty);
					valueList.Add(AttributesValue);
				}

			}
		}
	}
	public void parseleveldata(int levelnumber1)
	{
		// Always reads the first condition asset and walks every Level record in it.
		readText=_arrLevelconditiondata[0].text;
		
		string tagname = null;
		string attributename = null;
		string AttributesValue = null;

		readText.Trim();// Trim this in both left and right.

		while (readText.Contains("  "))
		{
			readText=readText.Replace("  "," ");
		}
		readText=readText.Replace("< ","<");
		readText=readText.Replace("\"/","\" /");
		readText=readText.Replace("< ","<");
		readText=readText.Replace(" = ","=");
		readText=readText.Replace("= ","=");
		readText=readText.Replace(" =","=");
		readText=readText.Replace("\t",string.Empty);
			
		string[] wordshandler=readText.Split(new[] {' ','=','>','\n'});
		// Reading the conversion and pushing all the calues to
		//respectivelists
		foreach (string tagval in wordshandler)
		{
			if (tagval!=string.Empty && tagval!=null)
			{
				if (tagval.IndexOf("<")!=-1 && tagval.IndexOf("/")==-1)
				{
					// Put the tag to tag list
					tagname=tagval.Replace("<",string.Empty);
				
					tagname=tagname.Replace(" ",string.Empty);
				
					tagList.Add(tagname);
					valueList.Clear();
					attributesList.Clear();
				}
				if(tagval.IndexOf("<")!=-1 && tagval.IndexOf("/")!=-1)
				{
					tagname=tagval.Replace("</",string.Empty);
					tagList.RemoveAt(tagList.Count-1);
					// find the tag and remove it
				}
				else if(tagval.IndexOf("<")==-1 && tagval.IndexOf("\"")==-1 && tagval.IndexOf("/")==-1)
				{
					attributename=tagval;
					attributesList.Add(attributename);
				}
				else if(tagval.IndexOf("/")!=-1)
				{
					AttributesValue=tagval.Replace("/",string.Empty);
					AttributesValue=AttributesValue.Replace("\"",string.Empty);
					valueList.Add(AttributesValue);
					
					///-------------LEVEL DATA-------------/////
					
					if(tagname=="Level")
					{
						int.TryParse(valueList[0].ToString(),out levelnumber);
						// Only a record whose first value equals the requested level is
						// dispatched; if none matches, no callback is made.
						if(levelnumber1 == levelnumber)
						{
							// SLECTED LEVEL
							int.TryParse(valueList[1].ToString(),out starneededfornextlevel);
							int.TryParse(valueList[2].ToString(),out threestarlevel);
							int.TryParse(valueList[3].ToString(),out fourstarlevel);
							int.TryParse(valueList[4].ToString(),out fivestarlevel);
							int.TryParse(valueList[5].ToString(),out sixstarlevel);
							int.TryParse(valueList[6].ToString(),out sevenstarlevel);
							int.TryParse(valueList[7].ToString(),out TotalPuzzles);
							int.TryParse(valueList[8].ToString(),out nineblock);
							int.TryParse(valueList[9].ToString(),out thirtysixblock);
							
							GamePlayManagerScript _GamePlayScript=GamePlayManager.GetComponent<GamePlayManagerScript>();
							_GamePlayScript.levelDataFromXML(starneededfornextlevel,threestarlevel,fourstarlevel,fivestarlevel,sixstarlevel,sevenstarlevel
							                                 		,TotalPuzzles,nineblock,thirtysixblock);
						}
						
					}
					////--------------------------------------///

					valueList.Clear();
					attributesList.Clear();
					tagList.RemoveAt(tagList.Count-1);
				}
				else if(tagval.IndexOf("\"")!=-1)
				{
					AttributesValue=tagval.Replace("\"",string.Empty);
					valueList.Add(AttributesValue);
				}

			}
		}
	}
}
