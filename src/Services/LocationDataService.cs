/*
 * Caches the device's last known location and reports whether it is under two minutes old.
 */
using Xamarin.Essentials;

using System;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Services
{
	public class LocationDataService
	{
		#region main

		public Location LocationData { get; private set; }

		public DateTime LastUpdated { get; private set; }

		#endregion

		#region const members

		private static readonly TimeSpan cacheExpiryDuration = new TimeSpan(0, 2, 0);

		#endregion

		#region public methods

		/// <summary>
		/// This flag is static, so all instances share it: a call made while another is loading
		/// returns null at once instead of waiting.
		/// </summary>
		private static bool isLoadingLocationData = false;

		public async Task<Location> GetFreshLocationAsync()
		{
			if (isLoadingLocationData)
				return null;

			isLoadingLocationData = true;

			try
			{
				LocationData = await Geolocation.GetLastKnownLocationAsync();

				if (LocationData != null)
					LastUpdated = DateTime.Now;

				return LocationData;
			}
			finally
			{
				isLoadingLocationData = false;
			}
		}

		public bool IsLocationDataFresh()
		{
			// LastUpdated starts at DateTime's minimum, so this is false until a non-null location
			// has been read.
			return DateTime.Now - LastUpdated < cacheExpiryDuration;
		}

		#endregion
	}
}
