// Stand-in for App42 (com.shephertz.app42.paas.sdk.csharp.session): the Session response type the scripts' session callbacks read (no session call is made).
using System;
using System.Collections.Generic;

namespace com.shephertz.app42.paas.sdk.csharp.session
{
	/// <summary>
	/// Nothing sets these fields here, so getters give null and the count zero, unlike App42's
	/// filled responses.
	/// </summary>
	public class Session
	{
		string userName;
		string sessionId;
		IList<Attribute> attributeList = new List<Attribute>();

		public string GetUserName()
		{
			return userName;
		}

		public string GetSessionId()
		{
			return sessionId;
		}

		public int GetTotalRecords()
		{
			return attributeList.Count;
		}

		public string GetInvalidatedOn()
		{
			return null;
		}

		public string GetStrResponse()
		{
			return ToString();
		}

		public IList<Attribute> GetAttributeList()
		{
			return attributeList;
		}

		public override string ToString()
		{
			return "{\"userName\":\"" + userName + "\",\"sessionId\":\"" + sessionId + "\"}";
		}

		public class Attribute
		{
			string name;
			string value;

			public string GetName()
			{
				return name;
			}

			public string GetValue()
			{
				return value;
			}
		}
	}
}
