// Stand-in for the ad service (Google Mobile Ads). No network: a banner shows once loaded while
// not hidden, and a destroyed one is gone; an interstitial loads at once unless the host has said
// that no ad fills; showing one opens it and the person closes it straight away.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest {
		public readonly List<string> TestDevices;

		private AdRequest (List<string> testDevices) {
			TestDevices = testDevices;
		}

		public class Builder {
			private readonly List<string> testDevices = new List<string> ();

			public Builder AddTestDevice (string deviceId) {
				testDevices.Add (deviceId);
				return this;
			}

			public AdRequest Build () {
				return new AdRequest (testDevices);
			}
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
		public static readonly AdSize MediumRectangle = new AdSize ();
	}

	public enum AdPosition {
		Bottom
	}

	public class BannerView {
		/// <summary>Every banner made, for the host to read.</summary>
		public static readonly List<BannerView> Views = new List<BannerView> ();

		public readonly AdSize Size;

		private bool loaded, hidden, destroyed;

		public bool IsShowing { get { return loaded && !hidden && !destroyed; } }

		public BannerView (string adUnitId, AdSize size, AdPosition position) {
			Size = size;
			Views.Add (this);
		}

		/// <summary>A destroyed view is gone: it loads nothing more.</summary>
		public void LoadAd (AdRequest request) {
			loaded = !destroyed;
		}

		public void Hide () {
			hidden = true;
		}

		public void Show () {
			hidden = false;
		}

		public void Destroy () {
			destroyed = true;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class InterstitialAd {
		/// <summary>Set by the host (only tests do): no ad fills, so every load fails.</summary>
		public static bool NoFill;

		/// <summary>How many ads have been shown, for the host to read.</summary>
		public static int Shown;

		private bool loaded;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
#pragma warning disable CS0067 // never raised: the person does not leave the app here
		public event EventHandler<EventArgs> AdLeftApplication;
#pragma warning restore CS0067

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			if (NoFill) {
				if (AdFailedToLoad != null)
					AdFailedToLoad (this, new AdFailedToLoadEventArgs { Message = "No fill" });
				return;
			}
			loaded = true;
			if (AdLoaded != null)
				AdLoaded (this, EventArgs.Empty);
		}

		public bool IsLoaded () {
			return loaded;
		}

		/// <summary>Opens a loaded ad; the person closes it at once, and it is no longer loaded.</summary>
		public void Show () {
			if (!loaded)
				return;
			Shown++;
			if (AdOpened != null)
				AdOpened (this, EventArgs.Empty);
			loaded = false;
			if (AdClosing != null)
				AdClosing (this, EventArgs.Empty);
			if (AdClosed != null)
				AdClosed (this, EventArgs.Empty);
		}
	}
}
