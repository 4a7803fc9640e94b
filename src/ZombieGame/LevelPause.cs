/*
 * Runs the pause panel. Enabling it stops game time, builds a random weapon offer from the
 * player's inventory, loads the saved sensitivity into the slider and notifies the ads manager.
 * Disabling it sets time scale back to 1. The offer button plays a rewarded video and, once it
 * completes, switches the active weapon. The slider writes back to the same PlayerPrefs key read
 * on enable, and the button actions either load the menu scene or hide the panel to resume.
 */
using AdsManagerManual;
using DialogueManagerManual;
using FPSWeapons;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieGame
{
    public class LevelPause : MonoBehaviour
    {
        /// <summary>
        /// The name of the offer.
        /// </summary>
        public Text offerName;
        /// <summary>
        /// The offer bullet.
        /// </summary>
        public Text offerBullet;
        /// <summary>
        /// The offer icon.
        /// </summary>
        public Image offerIcon;
        /// <summary>
        /// The offer button.
        /// </summary>
        public Button getOfferBtn;

        /// <summary>
        /// Found in OnEnable but not used; CallBackVideo does its own lookup.
        /// </summary>
        WeaponSelection _weaponSelection;

        /// <summary>
        /// The rand offerindex.
        /// </summary>
        public int randOfferIndex, currentLevel;

        public WeaponInventory _playerInventory;

        public Slider senSlider;
        public Text senSliderTxt;
        /// <summary>
        /// Raises the enable event.
        /// </summary>
        private void OnEnable()
        {
            CreateOffer();

            // GetFloat returns 0 for a missing key. GameController seeds 0.5 on enable when the
            // key is absent.
            senSlider.value = PlayerPrefs.GetFloat("sensitivityValue");
            senSliderTxt.text = senSlider.value.ToString("0.0");

            // Weapon selection initial
            if (FindObjectOfType<WeaponSelection>())
            {
                _weaponSelection = FindObjectOfType<WeaponSelection>();
            }

            // Stop the timescale
            Time.timeScale = 0;

            if (AdsManager.Instance)
            {
                AdsManager.Instance.OnLevelPaused();
            }

        }

        private void OnDisable()
        {
            // This runs however the panel is hidden, including through MoveOn, so play resumes at
            // normal speed.
            Time.timeScale = 1;
        }

        /// <summary>
        /// Creates the offer.
        /// </summary>
        private void CreateOffer()
        {
            currentLevel = GameController.Instance.currentLevelNumber;

                // The int overload excludes the upper bound, so the index runs from 0 to Length-1.
                // At least one weapon is required.
                randOfferIndex = Random.Range(0, _playerInventory._weapons.Length);

                offerName.text = _playerInventory._weapons[randOfferIndex].weaponName;

                offerIcon.overrideSprite = _playerInventory._weapons[randOfferIndex].icon;

                offerBullet.text = _playerInventory._weapons[randOfferIndex].TotalBullets.ToString();

                // These values are copied into locals so the listener keeps this offer's values. A
                // later CreateOffer overwrites randOfferIndex, so it cannot be used instead.
                var weaponId = _playerInventory._weapons[randOfferIndex].weaponID;
                var totalBullets = _playerInventory._weapons[randOfferIndex].TotalBullets;


                // Clearing old listeners stops each reopening of the panel from stacking handlers
                // for earlier offers.
                getOfferBtn.onClick.RemoveAllListeners();
                getOfferBtn.onClick.AddListener(() => { getOffer(weaponId, totalBullets); });
        }

        /// <summary>
        /// Gets the offer.
        /// </summary>
        /// <param name="weaponId">Weapon identifier.</param>
        /// <param name="totalBullet">Total bullet.</param>
        private void getOffer(int weaponId, int totalBullet)
        {
            // When no ad manager or ready video exists, the click does nothing and shows no
            // message.
            if (AdsManager.Instance && AdsManager.Instance.isRewardedVideoReady())
            {
                // The subscription is meant for this one request. CallBackVideo removes itself as
                // soon as it is invoked.
                AdsManager.rewardedVideoCallBack += CallBackVideo;
                AdsManager.Instance.ShowRewardedVideo(RewardType.WeaponPurcahse, weaponId);

            }
        }

        /// <summary>
        /// Callbacks the video.
        /// </summary>
        /// <param name="typeOfReward">Type of reward.</param>
        /// <param name="result">Result.</param>
        /// <param name="value">Value.</param>
        void CallBackVideo(RewardType typeOfReward, RewardedVideoResult result, int value)
        {
            AdsManager.rewardedVideoCallBack -= CallBackVideo;
            if (result == RewardedVideoResult.Completed)
            {
                print("You have " + value.ToString() + " with  for offer");
                // The weapon switched to is the value the ads manager passes back with the result,
                // not the one from the clicked offer directly.
                FindObjectOfType<WeaponSelection>().SwitchWeapon(value);
            }
            else if (result == RewardedVideoResult.Failed)
            {
                DialogueManager.Instance.ShowDialogueBox("Sorry", "Ads loading failed, Please try again later...", "OK", "Accept");
            }
            else if (result == RewardedVideoResult.Skipped)
            {
                DialogueManager.Instance.ShowDialogueBox("Sorry", "Ads loading skipped, Please try again later...", "OK", "Accept");
            }
        }


        public void setSensitivity(float value)
        {
            senSlider.value = value;
            senSliderTxt.text = value.ToString("0.0");
            // Saved right away, so the next OnEnable shows it. The label rounds to one decimal, so
            // 0.75 shows as "0.8".
            PlayerPrefs.SetFloat("sensitivityValue", value);
        }

        #region Button Actions

        /// <summary>
        /// Takes the rest.
        /// </summary>
        public void TakeRest()
        {
            if (DialogueManager.Instance)
            {
                DialogueManager.Instance.showLoading("ZombieMain");
            }
        }

        /// <summary>
        /// Moves the on.
        /// </summary>
        public void MoveOn()
        {
            // Hiding the panel triggers OnDisable, which restores the time scale.
            gameObject.SetActive(false);
        }

        #endregion

    }

    /// <summary>
    /// Serializable record for one weapon offer: a name, weapon id, icon and bullet count, which
    /// defaults to 20.
    /// </summary>
    [System.Serializable]
    public class weaponOffer
    {
        public string name;
        public int weaponID;
        public Sprite iconImage;
        public int totalBullets = 20;
    }

    /// <summary>
    /// Groups a named list of weapon offers.
    /// </summary>
    [System.Serializable]
    public class levelWeaponOffer
    {
        public string name;
        public weaponOffer[] weaponOffers;
    }

}
