// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api), written for this project: no ad
// network is reached. An ad loads when asked and raises the plugin's events; a shown ad is used up.
using System;

namespace GoogleMobileAds.Api
{
	public enum Gender { Unknown, Male, Female }
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdBase
	{
		public readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		protected AdBase(string adUnitId) { this.adUnitId = adUnitId; }

		/// <summary>
		/// Loads at once inside this call and never raises OnAdFailedToLoad, unlike the real
		/// plugin, which loads asynchronously.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		/// <summary>
		/// Nothing here raises OnAdRewarded, so a rewarded ad grants no reward.
		/// </summary>
		public void Show()
		{
			loaded = false;
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : AdBase
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { }
	}

	public class InterstitialAd : AdBase
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
	}

	public class RewardBasedVideoAd : AdBase
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		RewardBasedVideoAd() : base(null) { }
		public void LoadAd(AdRequest request, string adUnitId) { LoadAd(request); }
	}
}
