/*
 * Lets the player remove ads by watching rewarded videos. The "WatchVideos" pref starts at 3 and
 * falls by one per completed video. At 0 it sets "AdsPurchased", tells the ads manager and
 * destroys this object. RemoveAds subscribes to the static rewarded-video callback before showing
 * a video, and CallBackVideo unsubscribes before reading the result.
 */
using UnityEngine;
using UnityEngine.UI;
using BrasaRia.Scripts;
using AdsManagerManual;
using DialogueManagerManual;

public class RemovingAds : MonoBehaviour {

    public Text watchedVideo;
    public Image bgImage;
    public Color[] colors;
    public GameObject confirmationPanel;

    /// <summary>
    /// Replaced in Start by the saved pref.
    /// </summary>
    public int watchedVideoValue = 3;


	// Use this for initialization
	void Start () {

        if (!PlayerPrefs.HasKey("WatchVideos"))
            PlayerPrefs.SetInt("WatchVideos", 3);

        watchedVideoValue= PlayerPrefs.GetInt("WatchVideos");
        watchedVideo.text = watchedVideoValue+"";
	}
	

    public void RemoveAds()
    {
        print("Removing ads...");
        // Does nothing when no ads manager exists or no rewarded video is ready.
        if (AdsManager.Instance && AdsManager.Instance.isRewardedVideoReady())
        {
            AdsManager.rewardedVideoCallBack += CallBackVideo;
            // The 1 passed here comes back as value and is subtracted: 3 becomes 2.
            AdsManager.Instance.ShowRewardedVideo(RewardType.RemoveAds, 1);
            closeAds();
        }
    }
    public void closeAds()
    {
        confirmationPanel.SetActive(false);
    }


    void CallBackVideo(RewardType typeOfReward, RewardedVideoResult result, int value)
    {


        // Unsubscribed before the reward type is checked, so a result of another type also ends
        // this subscription.
        AdsManager.rewardedVideoCallBack -= CallBackVideo;
        string replyMsg = string.Empty;
        if (typeOfReward == RewardType.RemoveAds)
        {

            if (result == RewardedVideoResult.Completed)
            {

                PlayerPrefs.SetInt("WatchVideos", PlayerPrefs.GetInt("WatchVideos")- value);
                if (PlayerPrefs.GetInt("WatchVideos") <= 0)
                {
                    // Clamped so the pref cannot stay negative.
                    PlayerPrefs.SetInt("WatchVideos", 0);
                    replyMsg = "You have successfully removes all ads";
                    if (DialogueManager.Instance)
                    {
                        DialogueManager.Instance.ShowDialogueBox("Congrats", replyMsg,
                        "OK", "Accept");
                    }
                    PlayerPrefs.SetInt("AdsPurchased", 1);

                    if (GPGSHandler.Instance)
                        GPGSHandler.Instance.addSimpleAchievement("Remove Ads");

                    AdsManager.Instance.removeAdsPurchased();
                    // Destroy takes effect after this frame, so the counter lines below still run.
                    Destroy(gameObject);
                }
                else
                {
                    replyMsg ="Watch Video "+PlayerPrefs.GetInt("WatchVideos") + " times to remove ads";
                    if (DialogueManager.Instance)
                    {
                        DialogueManager.Instance.ShowDialogueBox("Congrats", replyMsg,
                        "OK", "Accept");
                    }
                }
                watchedVideoValue = PlayerPrefs.GetInt("WatchVideos");
                watchedVideo.text = watchedVideoValue+"";
            }
            else if (result == RewardedVideoResult.Failed)
            {
                DialogueManager.Instance.ShowDialogueBox("Sorry", "Ads loading failed, Please try again later...",
                    "OK", "Accept");
            }
            else if (result == RewardedVideoResult.Skipped)
            {
                DialogueManager.Instance.ShowDialogueBox("Sorry", "Ads loading skipped, Please try again later...",
                    "OK", "Accept");
            }

        }
    }
}
