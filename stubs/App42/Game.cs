// Stand-in for App42 (com.shephertz.app42.paas.sdk.csharp.game): scoreboard service (a user's rank) and its Game response.
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	public class ScoreBoardService
	{
		public void GetUserRanking(string gameName, string userName, App42CallBack callBack)
		{
			App42Server.Send(callBack, () =>
			{
				int rank;
				App42Server.Entry e = App42Server.UserRanking(gameName, userName, out rank);
				Game.Score s = new Game.Score(e.user, e.value, rank.ToString(), e.scoreId, e.created);
				return new Game(gameName, new List<Game.Score> { s });
			});
		}
	}

	public class Game
	{
		string name;
		IList<Score> scoreList;

		internal Game(string name, IList<Score> scoreList)
		{
			this.name = name;
			this.scoreList = scoreList;
		}

		public IList<Score> GetScoreList()
		{
			return scoreList;
		}

		public override string ToString()
		{
			string s = "{\"name\":\"" + name + "\",\"scores\":[";
			for (int i = 0; i < scoreList.Count; i++)
			{
				s += (i > 0 ? "," : "") + scoreList[i];
			}
			return s + "]}";
		}

		public class Score
		{
			string userName;
			double value;
			string rank;
			string scoreId;
			DateTime createdOn;
			IList<Storage.JSONDocument> jsonDocList = new List<Storage.JSONDocument>();

			internal Score(string userName, double value, string rank, string scoreId, DateTime createdOn)
			{
				this.userName = userName;
				this.value = value;
				this.rank = rank;
				this.scoreId = scoreId;
				this.createdOn = createdOn;
			}

			public string GetUserName()
			{
				return userName;
			}

			public double GetValue()
			{
				return value;
			}

			public string GetRank()
			{
				return rank;
			}

			public string GetScoreId()
			{
				return scoreId;
			}

			public DateTime GetCreatedOn()
			{
				return createdOn;
			}

			// No Facebook profile is linked to a score here.
			public object GetFacebookProfile()
			{
				return null;
			}

			// No document is linked to a score here: the list is empty.
			public IList<Storage.JSONDocument> GetJsonDocList()
			{
				return jsonDocList;
			}

			public override string ToString()
			{
				return "{\"userName\":\"" + userName + "\",\"value\":" + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",\"rank\":\"" + rank + "\",\"scoreId\":\"" + scoreId + "\"}";
			}
		}
	}
}
