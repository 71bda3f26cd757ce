using Blazored.LocalStorage;
using GymChallenge.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GymChallenge.Services
{
	/// <summary>
	/// Service used to store information to the <see cref="ILocalStorageService"/>.
	/// </summary>
	/// <typeparam name="T">Model of the app.</typeparam>
	public class BaseModelStorage<T>
	{
		readonly ILocalStorageService localStorage;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="localStorage"><see cref="ILocalStorageService"/> dependency</param>
		public BaseModelStorage(ILocalStorageService localStorage)
		{
			this.localStorage = localStorage;
		}

		/// <summary>
		/// Get information from <see cref="ILocalStorageService"/> of <typeparamref name="T"/>.
		/// </summary>
		/// <param name="storageName">Constant declaring the storage key.</param>
		/// <returns><see cref="List{T}"/> of <typeparamref name="T"/></returns>
		public async Task<List<T>> Get(string storageName)
		{
			// A missing or empty storage entry yields an empty list, so callers never receive
			// null.
			var list = await StorageHelper.Get<List<T>>(localStorage, storageName);

			return list ?? new List<T>();
		}

		/// <summary>
		/// Set information to <see cref="ILocalStorageService"/> of <typeparamref name="T"/>.
		/// </summary>
		/// <param name="data"><see cref="List{T}"/> of <typeparamref name="T"/> to store.</param>
		/// <param name="storageName">Constant declaring the storage key.</param>
		public async Task Set(List<T> data, string storageName)
		{
			// The whole list replaces whatever was stored under storageName.
			await StorageHelper.Set(localStorage, storageName, data);
		}
	}
}
