// Stand-in for Google Play Games (GooglePlayGames, .BasicApi, .BasicApi.SavedGame): sign-in succeeds for one local player; scores, achievements and saved games are kept in memory; the platform UIs log.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		static PlayGamesClientConfiguration configuration;

		// What the local player's Play Games account holds, readable by tests.
		public static readonly Dictionary<string, long> Leaderboards = new Dictionary<string, long>();
		public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
		public static readonly Dictionary<string, byte[]> SavedGames = new Dictionary<string, byte[]>();

		LocalPlayer player = new LocalPlayer();
		SavedGameClient savedGame = new SavedGameClient();

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null)
					instance = new PlayGamesPlatform();
				return instance;
			}
		}

		public static void InitializeInstance(PlayGamesClientConfiguration config)
		{
			configuration = config;
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return player; } }

		public ISavedGameClient SavedGame
		{
			get { return player.authenticated && configuration.SavedGamesEnabled ? savedGame : null; }
		}

		public void SignOut()
		{
			player.authenticated = false;
			Debug.Log("[PlayGames] signed out");
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = player.authenticated;
			if (ok)
			{
				long best;
				// Keeps the larger score for every board, while Play Games boards can also be set
				// so that a smaller score ranks higher; that setting is not consulted here.
				if (!Leaderboards.TryGetValue(board, out best) || score > best)
					Leaderboards[board] = score;
			}
			Debug.Log("[PlayGames] report score " + score + " to " + board + ": " + ok);
			Answer(callback, ok);
		}

		// Standard achievements: progress 100 or more unlocks, less does not.
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = player.authenticated && progress >= 100.0;
			if (player.authenticated)
			{
				double old;
				if (!Achievements.TryGetValue(achievementID, out old) || progress > old)
					Achievements[achievementID] = progress;
			}
			Debug.Log("[PlayGames] report progress " + progress + " for " + achievementID + ": " + (ok ? "unlocked" : "not unlocked"));
			Answer(callback, ok);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			List<string> rows = new List<string>();
			foreach (KeyValuePair<string, long> kv in Leaderboards)
				if (kv.Key == leaderboardId)
					rows.Add(kv.Key + "=" + kv.Value);
			// Only logs the stored best for that board, whereas the real plugin opens the native
			// leaderboard screen.
			Debug.Log("[PlayGames] would show the leaderboard UI " + leaderboardId + ": " + string.Join(", ", rows));
		}

		public void ShowAchievementsUI()
		{
			List<string> rows = new List<string>();
			foreach (KeyValuePair<string, double> kv in Achievements)
				rows.Add(kv.Key + "=" + kv.Value);
			// Logs the stored progress instead of opening the native achievements screen as the
			// real plugin does.
			Debug.Log("[PlayGames] would show the achievements UI: " + string.Join(", ", rows));
		}

		internal static void Answer(Action<bool> callback, bool ok)
		{
			Host.Post(() =>
			{
				if (callback != null)
					callback(ok);
			});
		}

		class LocalPlayer : ILocalUser
		{
			public bool authenticated { get; set; }
			public string id { get { return "local"; } }
			public string userName { get { return "Local Player"; } }

			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("[PlayGames] sign in as " + userName);
				// Sign-in always succeeds on the next posted step with no account picker, whereas
				// the real sign-in can fail or be cancelled and then gives false.
				Host.Post(() =>
				{
					authenticated = true;
					if (callback != null)
						callback(true);
				});
			}
		}

		class SavedGameClient : ISavedGameClient
		{
			public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
			{
				// Source and strategy are ignored: there is one in-memory copy, so no conflict
				// arises, whereas the real client may merge cloud and local versions.
				Metadata game = new Metadata(filename, true);
				Host.Post(() => callback(SavedGameRequestStatus.Success, game));
			}

			public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
			{
				if (metadata == null || !metadata.IsOpen)
				{
					Host.Post(() => callback(SavedGameRequestStatus.BadInputError, metadata));
					return;
				}
				SavedGames[metadata.Filename] = (byte[])updatedBinaryData.Clone();
				Debug.Log("[PlayGames] saved game " + metadata.Filename + ": " + updatedBinaryData.Length + " bytes, " + updateForMetadata.UpdatedDescription);
				Metadata closed = new Metadata(metadata.Filename, false);
				Host.Post(() => callback(SavedGameRequestStatus.Success, closed));
			}

			public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
			{
				if (metadata == null || !metadata.IsOpen)
				{
					Host.Post(() => completedCallback(SavedGameRequestStatus.BadInputError, null));
					return;
				}
				byte[] data;
				data = SavedGames.TryGetValue(metadata.Filename, out data) ? (byte[])data.Clone() : new byte[0];
				Host.Post(() => completedCallback(SavedGameRequestStatus.Success, data));
			}
		}

		class Metadata : ISavedGameMetadata
		{
			public Metadata(string filename, bool isOpen)
			{
				Filename = filename;
				IsOpen = isOpen;
			}

			public bool IsOpen { get; private set; }
			public string Filename { get; private set; }
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork }

	public struct PlayGamesClientConfiguration
	{
		public bool SavedGamesEnabled { get; private set; }

		public class Builder
		{
			bool savedGames;

			public Builder EnableSavedGames()
			{
				savedGames = true;
				return this;
			}

			public Builder EnableDeprecatedCloudSave()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				PlayGamesClientConfiguration c = new PlayGamesClientConfiguration();
				c.SavedGamesEnabled = savedGames;
				return c;
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success = 1, BadInputError = -4 }

	public enum ConflictResolutionStrategy { UseLongestPlaytime }

	public interface ISavedGameMetadata
	{
		bool IsOpen { get; }
		string Filename { get; }
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
	}

	public struct SavedGameMetadataUpdate
	{
		public string UpdatedDescription { get; private set; }
		public byte[] UpdatedPngCoverImage { get; private set; }

		public class Builder
		{
			string description;
			byte[] cover;

			public Builder WithUpdatedDescription(string description)
			{
				this.description = description;
				return this;
			}

			public Builder WithUpdatedPngCoverImage(byte[] newPngCoverImage)
			{
				cover = newPngCoverImage;
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				SavedGameMetadataUpdate u = new SavedGameMetadataUpdate();
				u.UpdatedDescription = description;
				u.UpdatedPngCoverImage = cover;
				return u;
			}
		}
	}
}
