// Stand-in for App42 (com.shephertz.app42.paas.sdk.csharp.storage): JSON document storage service and its Storage response.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace com.shephertz.app42.paas.sdk.csharp.storage
{
	public class StorageService
	{
		public void InsertJSONDocument(string dbName, string collectionName, string json, App42CallBack callBack)
		{
			App42Server.Send(callBack, () => Storage.Of(dbName, collectionName, new List<App42Server.Doc> { App42Server.Insert(dbName, collectionName, App42Server.ParseObject(json)) }));
		}

		public void FindDocumentByKeyValue(string dbName, string collectionName, string key, string value, App42CallBack callBack)
		{
			App42Server.Send(callBack, () => Storage.Of(dbName, collectionName, App42Server.FindByKeyValue(dbName, collectionName, key, value)));
		}

		public void UpdateDocumentByKeyValue(string dbName, string collectionName, string key, string value, string newJsonDoc, App42CallBack callBack)
		{
			App42Server.Send(callBack, () => Storage.Of(dbName, collectionName, App42Server.UpdateByKeyValue(dbName, collectionName, key, value, App42Server.ParseObject(newJsonDoc))));
		}
	}

	public class Storage
	{
		string dbName;
		string collectionName;
		IList<JSONDocument> jsonDocList;

		internal static Storage Of(string dbName, string collectionName, List<App42Server.Doc> docs)
		{
			Storage s = new Storage();
			s.dbName = dbName;
			s.collectionName = collectionName;
			s.jsonDocList = docs.Select(d => new JSONDocument(d.id, App42Server.Text(d.json), d.owner, d.created, d.updated)).ToList();
			return s;
		}

		public IList<JSONDocument> GetJsonDocList()
		{
			return jsonDocList;
		}

		public override string ToString()
		{
			JsonArray list = new JsonArray();
			foreach (JSONDocument d in jsonDocList)
			{
				JsonObject o = App42Server.ParseObject(d.GetJsonDoc());
				o["_id"] = new JsonObject { ["$oid"] = d.GetDocId() };
				list.Add(o);
			}
			return App42Server.Text(new JsonObject { ["dbName"] = dbName, ["collectionName"] = collectionName, ["jsonDoc"] = list });
		}

		public class JSONDocument
		{
			string docId;
			string jsonDoc;
			string owner;
			DateTime createdAt;
			DateTime updatedAt;

			internal JSONDocument(string docId, string jsonDoc, string owner, DateTime createdAt, DateTime updatedAt)
			{
				this.docId = docId;
				this.jsonDoc = jsonDoc;
				this.owner = owner;
				this.createdAt = createdAt;
				this.updatedAt = updatedAt;
			}

			public string GetDocId()
			{
				return docId;
			}

			public string GetJsonDoc()
			{
				return jsonDoc;
			}

			public string GetOwner()
			{
				return owner;
			}

			public DateTime GetCreatedAt()
			{
				return createdAt;
			}

			public DateTime GetUpdatedAt()
			{
				return updatedAt;
			}
		}
	}
}
