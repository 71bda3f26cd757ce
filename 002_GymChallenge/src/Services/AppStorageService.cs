/*
 * Keeps the app's six data lists (groups, profiles, exercises, scores, profile-group and
 * exercise-group links) in browser local storage, and mirrors them to a remote store through
 * HttpHelper. Each remote list lives under its own key, and those six keys are bundled into a
 * StorageKeys record that is itself stored remotely under one app key. Local storage holds both
 * the app key and the bundle, so every remote read or write first looks up its key locally.
 * InitAppKey must run, or ImportAppKey must succeed, before the GetHttp and UpdateHttp methods can
 * find any key.
 */
using Blazored.LocalStorage;
using ClientModel;
using GymChallenge.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace GymChallenge.Services
{
	public class AppStorageService
	{
		readonly ILocalStorageService localStorage;
		readonly HttpClient httpClient;

		public string? AppStorageKey { get; private set; }

		/// <summary>
		/// Local storage entry names. GetHttp and UpdateHttp switch on the same literal strings, so
		/// changing a value here without changing those switch arms breaks the key lookup.
		/// </summary>
		private readonly string appStorageKey;
		private readonly string appStoragesKeys;
		private readonly string groupsStorage;
		private readonly string profilesStorage;
		private readonly string exercisesStorage;
		private readonly string scoresStorage;
		private readonly string profilesGroupsStorage;
		private readonly string exercisesGroupsStorage;

		public AppStorageService(ILocalStorageService localStorage, HttpClient httpClient)
		{
			this.localStorage = localStorage;
			this.httpClient = httpClient;

			appStorageKey = "appStorage";
			appStoragesKeys = "appStorages";
			groupsStorage = "groups";
			profilesStorage = "profiles";
			exercisesStorage = "exercises";
			scoresStorage = "scores";
			profilesGroupsStorage = "profilesGroups";
			exercisesGroupsStorage = "exercisesGroups";
		}

		/// <summary>
		/// Every local getter returns an empty list rather than null when the entry is absent, so
		/// callers can enumerate the result at once.
		/// </summary>
		public async Task<List<Group>> GetGroups()
		{
			var list = await StorageHelper.Get<List<Group>>(localStorage, groupsStorage);

			return list ?? new List<Group>();
		}

		/// <summary>
		/// Each setter replaces the whole stored list; there is no per-item merge.
		/// </summary>
		public async Task SetGroups(List<Group> groups)
		{
			await StorageHelper.Set<List<Group>>(localStorage, groupsStorage, groups);
		}

		public async Task<List<Profile>> GetProfiles()
		{
			var list = await StorageHelper.Get<List<Profile>>(localStorage, profilesStorage);

			return list ?? new List<Profile>();
		}

		public async Task SetProfiles(List<Profile> profiles)
		{
			await StorageHelper.Set<List<Profile>>(localStorage, profilesStorage, profiles);
		}

		public async Task<List<Exercise>> GetExercises()
		{
			var list = await StorageHelper.Get<List<Exercise>>(localStorage, exercisesStorage);

			return list ?? new List<Exercise>();
		}

		public async Task SetExercises(List<Exercise> exercises)
		{
			await StorageHelper.Set<List<Exercise>>(localStorage, exercisesStorage, exercises);
		}

		public async Task<List<Score>> GetScores()
		{
			var list = await StorageHelper.Get<List<Score>>(localStorage, scoresStorage);

			return list ?? new List<Score>();
		}

		public async Task SetScores(List<Score> scores)
		{
			await StorageHelper.Set<List<Score>>(localStorage, scoresStorage, scores);
		}

		public async Task<List<ProfileGroup>> GetProfileGroups()
		{
			var list = await StorageHelper.Get<List<ProfileGroup>>(localStorage, profilesGroupsStorage);

			return list ?? new List<ProfileGroup>();
		}

		public async Task SetProfileGroups(List<ProfileGroup> profileGroups)
		{
			await StorageHelper.Set<List<ProfileGroup>>(localStorage, profilesGroupsStorage, profileGroups);
		}

		public async Task<List<ExerciseGroup>> GetExerciseGroups()
		{
			var list = await StorageHelper.Get<List<ExerciseGroup>>(localStorage, exercisesGroupsStorage);

			return list ?? new List<ExerciseGroup>();
		}

		public async Task SetExerciseGroups(List<ExerciseGroup> exerciseGroups)
		{
			await StorageHelper.Set<List<ExerciseGroup>>(localStorage, exercisesGroupsStorage, exerciseGroups);
		}

		/// <summary>
		/// Returns an empty string when no app key has been stored yet, which GetHttp then treats
		/// as "Key not found".
		/// </summary>
		public async Task<string> GetAppKey()
		{
			var key = await StorageHelper.Get<string>(localStorage, appStorageKey);

			return key ?? string.Empty;
		}

		/// <summary>
		/// Unlike the list getters this can return null, which happens before InitAppKey or a
		/// successful import.
		/// </summary>
		public async Task<StorageKeys?> GetAppStoragesKeys()
		{
			return await StorageHelper.Get<StorageKeys>(localStorage, appStoragesKeys);
		}

		/// <summary>
		/// Takes the last path segment of the URI returned by a create call as the new record's
		/// key; for a path ending in /items/k1 the result is "k1".
		/// </summary>
		private string ParseFromResponseKey(StorageResponse response)
		{
			var uri = new Uri(response.uri);

			return uri.Segments.LastOrDefault() ?? string.Empty;
		}

		/// <summary>
		/// Creates a remote record holding obj and returns its key.
		/// </summary>
		private async Task<string> CreateKey<T>(T obj)
		{
			var response = await HttpHelper.Create<T>(httpClient, obj);

			return ParseFromResponseKey(response);
		}

		/// <summary>
		/// Resolves a logical entry name to its remote key, then fetches that record. The
		/// "appStorage" name reads the app key instead of the bundle, so it works before the bundle
		/// exists locally; this is what lets ImportAppKey download the bundle.
		/// </summary>
		private async Task<T?> GetHttp<T>(string nameOfKey)
		{
			var storageKeys = await StorageHelper.Get<StorageKeys>(localStorage, appStoragesKeys);

			// Every name except "appStorage" dereferences storageKeys below, so a missing bundle
			// is rejected here.
			if (storageKeys is null && nameOfKey != appStorageKey)
				throw new ArgumentNullException("Keys not found");

			string key = nameOfKey switch
			{
				"groups" => storageKeys.GroupKey!,
				"profiles" => storageKeys.ProfileKey!,
				"exercises" => storageKeys.ExerciseKey!,
				"scores" => storageKeys.ScoreKey!,
				"profilesGroups" => storageKeys.ProfileGroupKey!,
				"exercisesGroups" => storageKeys.ExerciseGroupKey!,
				"appStorage" => await GetAppKey(),
				_ => throw new ArgumentException("Invalid name of key")
			};

			// A name that maps to a null or empty key fails here instead of sending a request
			// without a key.
			if (!string.IsNullOrEmpty(key))
			{
				return await HttpHelper.Get<T>(httpClient, key);
			}
			else
			{
				throw new ArgumentNullException("Key not found");
			}
		}

		/// <summary>
		/// Same lookup as GetHttp, but it writes value over the remote record; this version
		/// requires the bundle even for "appStorage".
		/// </summary>
		private async Task UpdateHttp<T>(string nameOfKey, T value)
		{
			var storageKeys = await StorageHelper.Get<StorageKeys>(localStorage, appStoragesKeys);

			if (storageKeys is null)
				throw new ArgumentNullException("Keys not found");

			string key = nameOfKey switch
			{
				"groups" => storageKeys.GroupKey!,
				"profiles" => storageKeys.ProfileKey!,
				"exercises" => storageKeys.ExerciseKey!,
				"scores" => storageKeys.ScoreKey!,
				"profilesGroups" => storageKeys.ProfileGroupKey!,
				"exercisesGroups" => storageKeys.ExerciseGroupKey!,
				"appStorage" => await GetAppKey(),
				_ => throw new ArgumentException("Invalid name of key")
			};

			if (!string.IsNullOrEmpty(key))
			{
				await HttpHelper.Update<T>(httpClient, key, value);
			}
			else
			{
				throw new ArgumentNullException("Key not found");
			}
		}

		/// <summary>
		/// Builds a fresh remote data set. The six empty lists are created first because the bundle
		/// record must contain their keys; the bundle is then created, and its key becomes the app
		/// key.
		/// </summary>
		public async Task InitAppKey()
		{
			var soragesKeys = new StorageKeys
			{
				GroupKey = await CreateKey<List<Group>>(new()).ConfigureAwait(false),
				ProfileKey = await CreateKey<List<Profile>>(new()).ConfigureAwait(false),
				ProfileGroupKey = await CreateKey<List<ProfileGroup>>(new()).ConfigureAwait(false),
				ExerciseKey = await CreateKey<List<Exercise>>(new()).ConfigureAwait(false),
				ExerciseGroupKey = await CreateKey<List<ExerciseGroup>>(new()).ConfigureAwait(false),
				ScoreKey = await CreateKey<List<Score>>(new()).ConfigureAwait(false)
			};

			var response = await HttpHelper.Create(httpClient, soragesKeys).ConfigureAwait(false);
			var key = ParseFromResponseKey(response!);

			// Both values go to local storage only after all seven remote creates return, so a
			// failure part way leaves the local keys unchanged.
			await StorageHelper.Set(localStorage, appStorageKey, key).ConfigureAwait(false);
			await StorageHelper.Set(localStorage, appStoragesKeys, soragesKeys).ConfigureAwait(false);
		}

		/// <summary>
		/// Switches the app to the data set named by key, copying everything from the remote store
		/// into local storage. Returns false, with the earlier local state written back, if any
		/// step throws.
		/// </summary>
		public async Task<bool> ImportAppKey(string key)
		{
			// Snapshot of all eight local entries, used only for the rollback below.
			var oldKey = await GetAppKey().ConfigureAwait(false);
			var oldKeys = await GetAppStoragesKeys().ConfigureAwait(false);
			var oldProfiles = await GetProfiles().ConfigureAwait(false);
			var oldGroups = await GetGroups().ConfigureAwait(false);
			var oldExercises = await GetExercises().ConfigureAwait(false);
			var oldProfileGroups = await GetProfileGroups().ConfigureAwait(false);
			var oldExerciseGroups = await GetExerciseGroups().ConfigureAwait(false);
			var oldScores = await GetScores().ConfigureAwait(false);

			try
			{
				// Must come first: GetHttpKeys resolves "appStorage" through GetAppKey, which
				// reads this entry.
				await StorageHelper.Set<string>(localStorage, appStorageKey, key).ConfigureAwait(false);

				var httpKeys = await GetHttpKeys().ConfigureAwait(false);
				// Must be stored before the list downloads, because each GetHttp call reads the
				// bundle from local storage to find its list key.
				await StorageHelper.Set<StorageKeys>(localStorage, appStoragesKeys, httpKeys).ConfigureAwait(false);

				var httpProfiles = await GetHttpProfiles().ConfigureAwait(false);
				await SetProfiles(httpProfiles).ConfigureAwait(false);

				var httpGroups = await GetHttpGroups().ConfigureAwait(false);
				await SetGroups(httpGroups).ConfigureAwait(false);

				var httpExercises = await GetHttpExercises().ConfigureAwait(false);
				await SetExercises(httpExercises).ConfigureAwait(false);

				var httpProfileGroups = await GetHttpProfileGroups().ConfigureAwait(false);
				await SetProfileGroups(httpProfileGroups).ConfigureAwait(false);

				var httpExerciseGroups = await GetHttpExerciseGroups().ConfigureAwait(false);
				await SetExerciseGroups(httpExerciseGroups).ConfigureAwait(false);

				var httpScores = await GetHttpScores().ConfigureAwait(false);
				await SetScores(httpScores).ConfigureAwait(false);

				return true;
			}
			catch (Exception)
			{
				// Writes back every snapshot value, including a bundle that was null before the
				// import.
				await StorageHelper.Set<string>(localStorage, appStorageKey, oldKey).ConfigureAwait(false);
				await StorageHelper.Set<StorageKeys>(localStorage, appStoragesKeys, oldKeys).ConfigureAwait(false);
				await SetProfiles(oldProfiles).ConfigureAwait(false);
				await SetGroups(oldGroups).ConfigureAwait(false);
				await SetExercises(oldExercises).ConfigureAwait(false);
				await SetProfileGroups(oldProfileGroups).ConfigureAwait(false);
				await SetExerciseGroups(oldExerciseGroups).ConfigureAwait(false);
				await SetScores(oldScores).ConfigureAwait(false);

				return false;
			}
		}

		/// <summary>
		/// A missing remote bundle is returned as an empty StorageKeys, not null, so ImportAppKey
		/// stores a bundle with no keys and the next list download then fails with "Key not found".
		/// </summary>
		public async Task<StorageKeys> GetHttpKeys()
		{
			var keys = await GetHttp<StorageKeys>(appStorageKey);

			return keys ?? new();
		}

		/// <summary>
		/// The remote getters follow the same pattern: look up the key, fetch, and return an empty
		/// list on a null body.
		/// </summary>
		public async Task<List<Group>> GetHttpGroups()
		{
			var httpGroups = await GetHttp<List<Group>>(groupsStorage);

			return httpGroups ?? new();
		}

		/// <summary>
		/// The remote updaters overwrite the whole list under the entry's existing key; they never
		/// create a new key.
		/// </summary>
		public async Task UpdateHttpGroups(List<Group> groups)
		{
			await UpdateHttp<List<Group>>(groupsStorage, groups);
		}

		public async Task<List<Profile>> GetHttpProfiles()
		{
			var httpProfiles = await GetHttp<List<Profile>>(profilesStorage);

			return httpProfiles ?? new();
		}

		public async Task UpdateHttpProfiles(List<Profile> profiles)
		{
			await UpdateHttp<List<Profile>>(profilesStorage, profiles);
		}

		public async Task<List<Exercise>> GetHttpExercises()
		{
			var httpExercises = await GetHttp<List<Exercise>>(exercisesStorage);

			return httpExercises ?? new();
		}

		public async Task UpdateHttpExercises(List<Exercise> exercises)
		{
			await UpdateHttp<List<Exercise>>(exercisesStorage, exercises);
		}

		public async Task<List<Score>> GetHttpScores()
		{
			var httpScores = await GetHttp<List<Score>>(scoresStorage);

			return httpScores ?? new();
		}

		public async Task UpdateHttpScores(List<Score> scores)
		{
			await UpdateHttp<List<Score>>(scoresStorage, scores);
		}

		public async Task<List<ProfileGroup>> GetHttpProfileGroups()
		{
			var httpProfileGroups = await GetHttp<List<ProfileGroup>>(profilesGroupsStorage);

			return httpProfileGroups ?? new();
		}

		public async Task UpdateHttpProfileGroups(List<ProfileGroup> profileGroups)
		{
			await UpdateHttp<List<ProfileGroup>>(profilesGroupsStorage, profileGroups);
		}

		public async Task<List<ExerciseGroup>> GetHttpExerciseGroups()
		{
			var httpExerciseGroups = await GetHttp<List<ExerciseGroup>>(exercisesGroupsStorage);

			return httpExerciseGroups ?? new();
		}

		public async Task UpdateHttpExerciseGroups(List<ExerciseGroup> exerciseGroups)
		{
			await UpdateHttp<List<ExerciseGroup>>(exercisesGroupsStorage, exerciseGroups);
		}
	}
}
