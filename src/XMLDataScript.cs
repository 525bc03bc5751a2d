/*
 * Holds one puzzle's four words and its star value for XMLDataManager.
 */
using UnityEngine;

public class XMLDataScript : MonoBehaviour
{
	private string[] m_WordArray ;
	private int  m_Type;
	
	// Use this for initialization
	void Start () 
	{
		
	}//Start
	
	public		void	 DataFromXML(string[] words,int type)
	{
		if (m_WordArray == null)
		{
			m_WordArray= new string[4];
    	}
		
		// More than four words would overrun the four-slot array and throw.
		for (int i = 0; i <words.Length; i++)
		{
			m_WordArray[i]  = words[i];
		}
		
		m_Type = type;
		
	}//DataFromXML
	
	
	public string[] getOptionString()
	{
		return m_WordArray;
	}
	
	public  string getQuestionString()
	{
		// Always returns an empty string.
		return string.Empty;
	}

	public int getType()
	{
		return m_Type;
	}
}//class
