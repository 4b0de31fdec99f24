// Stand-in for App42 (com.shephertz.app42.paas.sdk.csharp.customcode): runs the server's custom code by name; answers a JSONObject.
using System;
using System.Text.Json.Nodes;

namespace com.shephertz.app42.paas.sdk.csharp.customcode
{
	public class CustomCodeService
	{
		public void RunJavaCode(string name, SimpleJSON.JSONClass jsonBody, App42CallBack callBack)
		{
			string body = jsonBody == null ? "{}" : jsonBody.ToString();
			App42Server.Send(callBack, () => new JSONObject(App42Server.Text(App42Server.RunCustomCode(name, App42Server.ParseObject(body)))));
		}
	}
}
