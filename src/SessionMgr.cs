/*
 * Lazily creates one shared JSONObject holding session attributes as named string fields;
 * AddSession drops any same-named field first, so each name appears once.
 */
using UnityEngine;

public class SessionMgr : JSONObject
{
	private static SessionMgr instance;

	private SessionMgr(){}
	
	public static SessionMgr Instance {
		get{
			if(instance==null){
				instance = new SessionMgr();	
			}
			return instance;
		}
	}


	public void AddSession(string name,string val)
	{
		if(GetField (name))
			RemoveField (name);
		AddField (name, val);
	}

	public string GetSessionStr(string name)
	{
		return GetField(name).str;
	}

	public void RemoveSession(string name)
	{
		RemoveField(name);
	}
}
