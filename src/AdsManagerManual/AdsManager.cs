/*
 * Shows ads from AdMob, Unity Ads and Chartboost from one persistent object and reports rewarded
 * video outcomes through the static rewardedVideoCallBack event. Start creates and requests the
 * AdMob banner, interstitial and rewarded video, subscribes to AdMob and Chartboost events, and
 * initialises Unity Ads and Chartboost; OnDisable removes those subscriptions. AdMob load, failure
 * and close events keep the isBannerLoaded, isInterstitialLoaded and isAdmobRewardedVideoLoaded
 * flags. The Show methods and the placement methods (OnHome, OnLevelFailed and the like) read
 * these flags to pick a network in a fixed order per placement. The purchase flag is read from
 * PlayerPrefs in OnEnable and written by removeAdsPurchased.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

namespace AdsManagerManual
{
	using GoogleMobileAds.Api;
	using UnityEngine.Advertisements;
	using DialogueManagerManual;
	using UnityEngine.Analytics;

	/// <summary>
	/// Singleton that owns every ad network. It survives scene loads and, once AdsPurchased is set,
	/// the placements, interstitials and banner show nothing and the banner is hidden; rewarded
	/// videos the player asks for (ShowRewardedVideo) still play.
	/// </summary>
	public class AdsManager : MonoBehaviour
	{
		//Singleton
		#region Singleton
		protected static AdsManager _instance = null;
		/// <summary>
		/// Finds an instance lazily on first use; returns null if no AdsManager exists in the
		/// loaded scenes yet.
		/// </summary>
		public static AdsManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType(typeof(AdsManager)) as AdsManager;
				}
				return _instance;
			}
		}
		#endregion
		//Platform Tool
		public AdsPlatform adsPlatform;
		//Ads Config
		public bool ShowCallBacks = false;

		[Header("Admob Ads")]
		[Space(20f)]
		public string admobAppId = string.Empty;
		//IDs
		public string bannerID = string.Empty;
		public string interstitialID = string.Empty;
		public string rewardedVideoID = string.Empty;

		public string unityAdsID = string.Empty;
		/// <summary>
		/// Unity Ads placement for rewarded videos; isReadyUnityAdsRewarded, isRewardedVideoReady
		/// and ShowUnityRewarded check this one, while the skippable calls use Unity's default
		/// placement.
		/// </summary>
		public string zone = "rewardedVideo";
		[Header("Unity Ads")]
		[Space(20f)]
		public bool testAds;
		//Callbacks
		public Text AdmobCallBack;
		public Text UnityCallBack;

		public Text ChartboostCallBack;
		[Header("Chartboost Ads")]
		[Space(20f)]
		public string appID = string.Empty;
		public string appSignature = string.Empty;
		//General Vars
		public bool isBannerLoaded;
		public bool isInterstitialLoaded;
		public bool isAdmobRewardedVideoLoaded;

		/// <summary>
		/// Mirrors the PlayerPrefs key AdsPurchased (1 means bought) after OnEnable or
		/// removeAdsPurchased; read by the placement methods and the banner, AdMob interstitial and
		/// Chartboost interstitial show methods.
		/// </summary>
		public bool AdsPurchased;

		//Ads Instances
		private BannerView bannerView;
		private InterstitialAd interstitial;
		RewardBasedVideoAd rewardBasedVideo;

		#region LifeCycle Methods
		//Video Reward Type and Value
		private int rewardedVideoValue;
		private RewardType rewardType;
		/// <summary>
		/// Last outcome; each result handler overwrites it just before raising the event.
		/// </summary>
		private RewardedVideoResult rewardedVideoResult;

		//Delegate
		public delegate void OnRewardedVideo(RewardType _typeOfVideoReward, RewardedVideoResult _resultOfVideo, int _valueOfVideoReward);
		/// <summary>
		/// Static, so listeners outlive scene changes and must unsubscribe themselves; raised by
		/// the AdMob rewarded and closed handlers and by AdCallbackhandler, never by the Chartboost
		/// handlers.
		/// </summary>
		public static event OnRewardedVideo rewardedVideoCallBack;

		/// <summary>
		/// Runs after each scene load: the banner is shown only in build index 1 and hidden in
		/// every other scene. Before Start has created bannerView, nothing happens.
		/// </summary>
		void OnLevelWasLoaded(int level)
		{
			print("Level Loaded: " + level);
			if (bannerView != null)
			{
				if (level == 1)
	            {
					ShowBanner(true);
				}
				else
	            {
					ShowBanner(false);
				}
			}
		}

		void OnEnable()
		{
			//Singleton
			if (_instance == null)
			{
				//Set Instance and forget it
				_instance = this;
				DontDestroyOnLoad(this);
			}
			else
			{
				// A second AdsManager destroys its own object; the PlayerPrefs read below still
				// runs on it before the destroy takes effect.
				if (_instance != this)
					Destroy(gameObject);
			}

			// Creating the key as 0 means a fresh install starts with ads on. A stored value other
			// than 0 or 1, e.g. 2, matches neither branch and leaves AdsPurchased at its Inspector
			// value.
			if (!PlayerPrefs.HasKey("AdsPurchased"))
			{
				PlayerPrefs.SetInt("AdsPurchased", 0);
			}

			if (PlayerPrefs.GetInt("AdsPurchased") == 0)
			{
				AdsPurchased = false;
			}
			else if (PlayerPrefs.GetInt("AdsPurchased") == 1)
			{
				AdsPurchased = true;
			}
		}

        /// <summary>
        /// Persists the purchase at once, so later sessions read 1 in OnEnable and ads stay off, and
        /// hides the banner.
        /// </summary>
        public void removeAdsPurchased()
        {
			PlayerPrefs.SetInt("AdsPurchased", 1);

			// Reads back the value just written, so this always ends with AdsPurchased true.
			if (PlayerPrefs.GetInt("AdsPurchased") == 0)
			{
				AdsPurchased = false;
			}
			else if (PlayerPrefs.GetInt("AdsPurchased") == 1)
			{
				AdsPurchased = true;
			}
			ShowBanner(false);
		}

		void OnDisable()
		{
			//Desuscribe To Callbacks
			if (bannerView != null)
			{
				// The native banner and interstitial are destroyed before being detached; the
				// rewarded video is the SDK's shared instance and is only detached.
				bannerView.Destroy();
				//Banner
				bannerView.OnAdLoaded -= this.HandleOnAdLoadedBanner;
				bannerView.OnAdFailedToLoad -= this.HandleOnAdFailedToLoadBanner;
			}

			if (interstitial != null)
			{
				interstitial.Destroy();
				//Interstitial
				interstitial.OnAdLoaded -= this.HandleOnAdLoaded;
				interstitial.OnAdFailedToLoad -= this.HandleOnAdFailedToLoad;
				interstitial.OnAdClosed -= HandleOnAdClosed;
			}

			if (rewardBasedVideo != null)
			{
				//Rewarded Vide
				rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
				rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
				rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
				rewardBasedVideo.OnAdClosed -= this.HandleRewardBasedVideoClosed;
			}

			//Chartboost
			Chartboost.didInitialize -= didInitialize;
			Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
			Chartboost.didCacheInterstitial -= didCacheInterstitial;
			Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
			Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
			Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		}
		#endregion
		#region Admob Methods
		// Use this for initialization
		void Start()
		{
			// Needs a DialogueManager and at least one Canvas in the scene; the first Canvas found
			// becomes the dialog parent, replacing any set earlier.
			DialogueManager.Instance.setCanvasParent( FindObjectOfType<Canvas>().gameObject );
			//Initialize the Google Mobile Ads SDK with AppID
			MobileAds.Initialize(admobAppId);

			//Create Banner
			bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);
			// Each AdMob object is requested before its handlers are attached; its flag stays
			// false until a load event arrives.
			RequestBanner();
			//Listen to Banner events
			bannerView.OnAdLoaded += this.HandleOnAdLoadedBanner;
			bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoadBanner;

			interstitial = new InterstitialAd(interstitialID);
			RequestInterstitial();
			//Listen to Interstitial events
			interstitial.OnAdLoaded += this.HandleOnAdLoaded;
			interstitial.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
			interstitial.OnAdClosed += HandleOnAdClosed;

			// Get singleton reward based video ad reference.
			this.rewardBasedVideo = RewardBasedVideoAd.Instance;
			//Request Admob Rewarded Video
			this.RequestRewardBasedVideo();
			//Listen to events
			this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
			this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
			this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
			this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;

            #region Unity Ads

            // testAds switches Unity Ads into test mode.
            Advertisement.Initialize(unityAdsID, testAds);

            #endregion

            #region ChartBoost
            // Set Up Delegates //
            Chartboost.didInitialize += didInitialize;
			Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
			Chartboost.didCacheInterstitial += didCacheInterstitial;
			Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
			Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
			Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;

			// Initialize
			Chartboost.CreateWithAppId(appID, appSignature);
			// Auto-caching plus the explicit cache calls fill the Default location, which is the
			// one Chartboost.hasInterstitial checks in the placement methods.
			Chartboost.setAutoCacheAds(true);
			Chartboost.cacheInterstitial(CBLocation.Default);
			Chartboost.cacheRewardedVideo(CBLocation.Default);

			#endregion

			if (ShowCallBacks)
			{
				// Chained assignment clears all three logs, so each Text must be assigned whenever
				// ShowCallBacks is on.
				AdmobCallBack.text = UnityCallBack.text = ChartboostCallBack.text = string.Empty;
			}
		}
		#endregion
		#region Banner callback handlers
		private void RequestBanner()
		{
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the banner with the request.
			bannerView.LoadAd(request);
		}
		/// <summary>
		/// Marks the banner usable for ShowBanner; HandleOnAdFailedToLoadBanner clears the flag
		/// again.
		/// </summary>
		public void HandleOnAdLoadedBanner(object sender, System.EventArgs args)
		{
			print("HandleAdLoaded event received");
			if (ShowCallBacks)
			{
				AdmobCallBack.text += "\nHandleAdLoadedBanner event received";
			}
			isBannerLoaded = true;

		}
		public void HandleOnAdFailedToLoadBanner(object sender, AdFailedToLoadEventArgs args)
		{
			if (ShowCallBacks)
			{
				AdmobCallBack.text += "\n" + "HandleFailedToReceiveAdBanner event received with message: " + args.Message;
			}
			isBannerLoaded = false;
		}
		#endregion
		#region Interstitial Callback Handlers
		private void RequestInterstitial()
		{
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the interstitial with the request.
			interstitial.LoadAd(request);
		}

		public void HandleOnAdLoaded(object sender, System.EventArgs args)
		{
			if (ShowCallBacks)
			{
				AdmobCallBack.text += "\nHandleAdLoaded event received";
			}
			isInterstitialLoaded = true;
		}
		public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			if (ShowCallBacks)
			{
				AdmobCallBack.text += "\n" + "HandleFailedToReceiveAd event received with message: " + args.Message;
			}
			isInterstitialLoaded = false;
		}

		public void HandleOnAdClosed(object sender, System.EventArgs args)
		{

			if (ShowCallBacks)
			{
				AdmobCallBack.text += "\nHandleAdClosed event received";
			}
			// A shown interstitial is spent; the flag stays false until another load event, so the
			// placements fall through to other networks.
			isInterstitialLoaded = false;
		}
		#endregion
		#region Rewarded Video Callback Handlers
		private void RequestRewardBasedVideo()
		{
			AdRequest request = new AdRequest.Builder().Build();
			// Load the rewarded video ad with the request.
			this.rewardBasedVideo.LoadAd(request, rewardedVideoID);

			// Cleared on each request; HandleRewardBasedVideoLoaded sets it again when this load
			// succeeds.
			isAdmobRewardedVideoLoaded = false;
		}

		public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
		{
			if (ShowCallBacks)
			{
				AdmobCallBack.text += "\nHandleRewardBasedVideoLoaded event received";
			}
			isAdmobRewardedVideoLoaded = true;
		}

		public bool isRewardBaseLoaded()
		{
			return isAdmobRewardedVideoLoaded;
		}

        public bool isReadyUnityAdsRewarded()
        {
			return Advertisement.IsReady(zone);
		}

		/// <summary>
		/// Checks Unity's zone first, then AdMob, the same order ShowRewardedVideo uses. Example:
		/// zone not ready and isAdmobRewardedVideoLoaded true returns true.
		/// </summary>
		public bool isRewardedVideoReady()
		{
			bool isReady = false;
			if (Advertisement.IsReady(zone))
	        {
				isReady = true;
			}
	        else
	        {
				isReady = isAdmobRewardedVideoLoaded;
			}
			return isReady;
		}

		public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			if (ShowCallBacks)
			{
				AdmobCallBack.text += "\n" + "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message;
			}
			isAdmobRewardedVideoLoaded = false;

		}

		public void HandleRewardBasedVideoRewarded(object sender, Reward args)
		{
			string type = args.Type;
			double amount = args.Amount;

			// The type and value sent come from ShowRewardedVideo, not from args; e.g. after
			// ShowRewardedManual, listeners get Cash and 100 whatever Amount AdMob reports.
			rewardedVideoResult = RewardedVideoResult.Completed;
			if (rewardedVideoCallBack != null)
			{
				rewardedVideoCallBack(rewardType, rewardedVideoResult, rewardedVideoValue);
			}

			if (ShowCallBacks)
			{
				AdmobCallBack.text += "\nHandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type;
			}
		}

		public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
		{
			// A close always reports Skipped. If the rewarded event came first, listeners receive
			// Completed and then Skipped; callBack handles only the first because it unsubscribes
			// itself.
			rewardedVideoResult = RewardedVideoResult.Skipped;
			if (rewardedVideoCallBack != null)
			{
				rewardedVideoCallBack(rewardType, rewardedVideoResult, rewardedVideoValue);
			}

			if (ShowCallBacks)
			{
				AdmobCallBack.text += "\nHandleRewardBasedVideoClosed event received";
			}
			isAdmobRewardedVideoLoaded = false;
		}
		#endregion

		#region Chartboost Callback Handlers

		void didInitialize(bool status)
		{
			if (ShowCallBacks)
			{
				ChartboostCallBack.text = ChartboostCallBack.text + "\n" + string.Format("didInitialize: {0}", status);
			}
		}

		void didCacheInterstitial(CBLocation location)
		{
			if (ShowCallBacks)
			{
				ChartboostCallBack.text = ChartboostCallBack.text + "\n" + "didCacheInterstitial: " + location;
			}
		}

		void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
		{
			// Retry cacheing
			Chartboost.cacheInterstitial(CBLocation.Default);
			if (ShowCallBacks)
			{
				ChartboostCallBack.text += "\nFailed to cache chartboost Interstitial... trying again...";
			}
		}

		void didCacheRewardedVideo(CBLocation location)
		{
			if (ShowCallBacks)
			{
				ChartboostCallBack.text = ChartboostCallBack.text + "\n" + "didCacheRewardedVideo: " + location;
			}
		}

		void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
		{
			// Retry Cache
			Chartboost.cacheRewardedVideo(CBLocation.Default);
			if (ShowCallBacks)
			{
				ChartboostCallBack.text += "\nFailed to cache chartboost Rewarded video... trying again...";
			}
		}

		/// <summary>
		/// Caches the next rewarded video; the reward is only logged, not forwarded to
		/// rewardedVideoCallBack.
		/// </summary>
		void didCompleteRewardedVideo(CBLocation location, int reward)
		{
			// Retry Cache
			Chartboost.cacheRewardedVideo(CBLocation.Default);

			if (ShowCallBacks)
			{
				ChartboostCallBack.text += "\nCompleted view of rewarded video chartboost for reward of " + reward;
			}
		}

		#endregion

		#region "Ads Show Functions"
		public void ShowBanner(bool canShow)
		{
			// Hiding is always allowed, so a banner that was up when ads were removed goes away.
			if (!AdsPurchased || !canShow)
			{
				// Both directions need a loaded banner, so calls before HandleOnAdLoadedBanner do
				// nothing. Example: AdsPurchased true with canShow true fails the outer test and
				// the banner is left as is.
				if ((bannerView != null) && isBannerLoaded)
				{
					if (canShow)
					{
						bannerView.Show();
					}
					else
					{
						bannerView.Hide();
					}
				}
			}
		}

		public void ShowInterstitial()
		{
			if (!AdsPurchased)
			{
				if ((interstitial != null) && isInterstitialLoaded)
				{
					interstitial.Show();
				}
			}
		}

		public void ShowAdmobRewardedVideo()
		{
			if (!AdsPurchased)
			{
				if ((this.rewardBasedVideo != null) && isAdmobRewardedVideoLoaded)
				{
					this.rewardBasedVideo.Show();
				}
			}
		}

		public void ShowUnitySkippable()
		{
			// Uses Unity's default placement with no result callback, so no rewardedVideoCallBack
			// fires; it does not read AdsPurchased, which the placement methods check before
			// calling.
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
			}
		}

		public void ShowUnityRewarded()
		{
			var options = new ShowOptions();
			// The result reaches AdCallbackhandler; if the zone is not ready, nothing is shown and
			// no event fires.
			options.resultCallback = AdCallbackhandler;

			if (Advertisement.IsReady(zone))
			{
				Advertisement.Show(zone, options);
			}
		}

		private void AdCallbackhandler(ShowResult result)
		{
			switch (result)
			{
				case ShowResult.Finished:
					if (ShowCallBacks)
					{
						UnityCallBack.text += "\nAd Finished. Rewarding player...";
					}
					rewardedVideoResult = RewardedVideoResult.Completed;
					break;
				case ShowResult.Skipped:
					if (ShowCallBacks)
					{
						UnityCallBack.text += "\nAd skipped. Son, I am dissapointed in you";
					}
					rewardedVideoResult = RewardedVideoResult.Skipped;
					break;
				case ShowResult.Failed:
					if (ShowCallBacks)
					{
						UnityCallBack.text += "\nI swear this has never happened to me before";
					}
					rewardedVideoResult = RewardedVideoResult.Failed;
					break;
			}

			//Delegate
			if (rewardedVideoCallBack != null)
			{
				rewardedVideoCallBack(rewardType, rewardedVideoResult, rewardedVideoValue);
			}
		}

		public void ShowChartboostInterstitial()
		{
			if (AdsPurchased)
				return;
			Chartboost.showInterstitial(CBLocation.Default);
		}

		public void ShowChartboostRewardedVideo()
		{
			// Does not read AdsPurchased; its results are only logged by the Chartboost handlers.
			Chartboost.showRewardedVideo(CBLocation.Default);
		}
		#endregion

		/// <summary>
		/// Order: AdMob interstitial, Chartboost interstitial, AdMob rewarded video, then Unity
		/// skippable, which shows only if Unity has an ad ready.
		/// </summary>
		public void OnLoadingScreen()
		{
			if (AdsPurchased)
				return;

			if (isInterstitialLoaded)
			{
				ShowInterstitial();
			}
			else if (Chartboost.hasInterstitial(CBLocation.Default))
			{
				ShowChartboostInterstitial();
			}
			else if (isAdmobRewardedVideoLoaded)
			{
				//Admob Rewarded Video
				ShowAdmobRewardedVideo();
			}
			else
			{
				//Skippable Video
				ShowUnitySkippable();
			}
		}

		/// <summary>
		/// Same networks as OnLoadingScreen, but the AdMob rewarded video is tried before
		/// Chartboost.
		/// </summary>
		public void OnHome()
		{
			if (AdsPurchased)
				return;
			//Admob Interstital - ok
			if (isInterstitialLoaded)
			{
				ShowInterstitial();
			}
			else if (isAdmobRewardedVideoLoaded)
			{
				//Admob Rewarded Video
				ShowAdmobRewardedVideo();
			}
			else if (Chartboost.hasInterstitial(CBLocation.Default))
			{
				//Chartboost INTERSTITIAL
				ShowChartboostInterstitial();
			}
			else
			{
				//Skippable Video
				ShowUnitySkippable();
			}
		}

		/// <summary>
		/// Chartboost first, then the AdMob interstitial, then Unity skippable; the AdMob rewarded
		/// video is not tried here.
		/// </summary>
		public void OnMenuScreen()
		{
			if (AdsPurchased)
				return;
			// Chartboost INTERSTITIAL - ok
			if (Chartboost.hasInterstitial(CBLocation.Default))
			{
				ShowChartboostInterstitial();
			}
			else if (isInterstitialLoaded)
			{
				ShowInterstitial();
			}
			else
			{
				//Skippable Video
				ShowUnitySkippable();
			}
		}

		/// <summary>
		/// AdMob rewarded video, then Chartboost, then ShowInterstitial, which shows nothing unless
		/// an interstitial is loaded.
		/// </summary>
		public void OnLevelCompleted()
		{
			if (AdsPurchased)
				return;
			//Admob Rewarded Video - ok
			if (isAdmobRewardedVideoLoaded)
			{
				ShowAdmobRewardedVideo();
			}
			else if (Chartboost.hasInterstitial(CBLocation.Default))
			{
				//Chartboost INTERSTITIAL
				ShowChartboostInterstitial();
			}
			else
			{
				//Admob Interstitial
				ShowInterstitial();
			}
		}

		/// <summary>
		/// Unity skippable first; if no network is ready, nothing is shown. OnLevelFailed uses the
		/// same order.
		/// </summary>
		public void OnLevelPaused()
		{
			if (AdsPurchased)
				return;
			//Skippable Video - ok
			if (Advertisement.IsReady())
			{
				ShowUnitySkippable();
			}
			else if (Chartboost.hasInterstitial(CBLocation.Default))
			{
				//Chartboost INTERSTITIAL
				ShowChartboostInterstitial();
			}
			else if (isInterstitialLoaded)
			{
				//Admob Interstitial
				ShowInterstitial();
			}
		}

		public void OnLevelFailed()
		{
			if (AdsPurchased)
				return;
			//Skippable Video - ok
			if (Advertisement.IsReady())
			{
				ShowUnitySkippable();
			}
			else if (Chartboost.hasInterstitial(CBLocation.Default))
			{
				//Chartboost INTERSTITIAL
				ShowChartboostInterstitial();
			}
			else if (isInterstitialLoaded)
			{
				//Admob Interstitial
				ShowInterstitial();
			}
		}

		public void UpdateAnalytics( string screenName)
	    {
			// Sends a custom event named after the screen, with no parameters.
			Analytics.CustomEvent(screenName);
		}

		#region Manual
		/// <summary>
		/// Subscribes a one-shot listener. callBack removes itself on its first result, so later
		/// events do not open more dialogs; one left from a call that showed no video is replaced.
		/// </summary>
		public void ShowRewardedManual()
		{
			rewardedVideoCallBack -= callBack;
			rewardedVideoCallBack += callBack;
			ShowRewardedVideo(RewardType.Cash, 100); //Rewarded Video of cash in the value of 100 coins
		}

		void callBack(RewardType _type, RewardedVideoResult _result, int _value)
		{
			// Unsubscribes before anything else, so a second result from the same video, such as
			// the Skipped sent on AdMob close, opens no second dialog.
			rewardedVideoCallBack -= callBack;

			string reward = string.Empty;

			if (_result == RewardedVideoResult.Completed)
			{
				reward = "Great! You have rewarded " + _value.ToString() + " " + _type.ToString() + " Successfully.";
			}
			else if (_result == RewardedVideoResult.Failed)
			{
				reward = "Sorry! Your rewarded " + _value.ToString() + " " + _type.ToString() + " has been failed.";
			}
			else if (_result == RewardedVideoResult.Skipped)
			{
				reward = "Sorry! Your rewarded of " + _value.ToString() + " " + _type.ToString() + " has been skipped.";
			}
			// Relies on DialogueManager's CanvasObj, which Start sets.
			DialogueManager.Instance.ShowDialogueBox("Rewarded Video", reward); //In this callback we send the dialog title and description as arguments to send the user a message about his reward or not

		}

		public void ShowRewardedVideo( RewardType typeOfReward, int valueOfReward)
		{
			//Send Parameters
			rewardType = typeOfReward;
			rewardedVideoValue = valueOfReward;

			//Unity Ads Rewarded Video
			if (Advertisement.IsReady(zone))
			{
				ShowUnityRewarded();
			}//Admob Rewarded Video
			else if (isAdmobRewardedVideoLoaded)
			{
				// Calls Show directly because ShowAdmobRewardedVideo returns early when
				// AdsPurchased is set.
				this.rewardBasedVideo.Show();
			}
		}
		#endregion
	}
}
