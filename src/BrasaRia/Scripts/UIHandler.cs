/*
 * Drives a main-menu screen. It switches between named CanvasGroup menus with a fade-in, fills the
 * level, character and weapon panels from a PlayerDataInventory, and unlocks weapons through
 * rewarded videos and shop items through in-app purchases. Start wires the dialogue canvas, opens
 * "Clear", shows the highest unlocked level and the weapon with ID 0, then restores sound and
 * music from PlayerPrefs. OpenMenu hides the other menus and flags the chosen one, and Update then
 * fades that menu in. Ad and purchase results come back through static callbacks on the ads and
 * in-app managers, which this class subscribes to and unsubscribes from.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using BrasaRia.Scripts;
using DialogueManagerManual;
using FPSWeapons;
using AdsManagerManual;
using UnityEngine.Audio;
using UnityEngine.EventSystems;

namespace BrasaRia.Scripts
{
    /// <summary>
    /// Menu controller; every panel it fills is reached through the serializable UI holder classes
    /// declared below.
    /// </summary>
    public class UIHandler : MonoBehaviour
    {

        /// <summary>
        /// Read and written only by UpdatePlayerData and getData, which work on the first
        /// weaponStore entry.
        /// </summary>
        public GameManager.PlayerData _PlayerData;
        public UnityEngine.UI.Text testingData;
        
        /// <summary>
        /// Source of the players, guns, levels and shop items shown here; it also records
        /// purchases, upgrades and the selected level.
        /// </summary>
        public PlayerDataInventory _playerDataInventory;
        /// <summary>
        /// Asked at Start which weapons are already bought, and told about weapons unlocked through
        /// videos or found already owned.
        /// </summary>
        public WeaponInventory _gunInventory;

        //UI Classes
        public LevelUIdata LevelUI;
        public PlayerUIData PlayerUI;
        public WeaponInventoryUI WeaponsUI;
        public LeaderBoardData LeaderboardUI;
        public MissionDetails MissionDetailUI;
        public InAppItem[] InAppUI;
        public CurrencyUI currencyUI;

        /// <summary>
        /// Spun each frame around rotateEuler at speedOfRotate degrees per second, but only while
        /// "GunSelection" is the current menu.
        /// </summary>
        public GameObject gunView;
        public float speedOfRotate;
        public Vector3 rotateEuler;

        //models Remover
        public GameObject canvasObj;
        /// <summary>
        /// The weapon preview now on screen. ShowGunData moves it to lastModel before spawning a
        /// new one, then destroys the old one after the loop.
        /// </summary>
        GameObject modelTest;
        GameObject lastModel;

        //smooth lerp menu

        CanvasGroup currentMenu;
        /// <summary>
        /// Grows by Time.deltaTime / timeToChangeMenu while a fade runs, and is reset to 0 when the
        /// fade ends.
        /// </summary>
        float timeElapsed;
        [Range(1, 5)]
        public float timeToChangeMenu = 2;

        /// <summary>
        /// Start sets this through OpenMenu("Clear") before the first Update, which calls Equals on
        /// it and so needs it to be non-null.
        /// </summary>
        public string CurrentMenuName;
        public string LastMenuName;

        /// <summary>
        /// True from OpenMenu until Update has brought the chosen menu to full alpha.
        /// </summary>
        public bool isChanged;
        /// <summary>
        /// Matched by GameObject name against the string passed to OpenMenu.
        /// </summary>
        public CanvasGroup[] totalMenues;


        // sound work
        public Toggle soundToggle;
        public Toggle musicToggle;
        /// <summary>
        /// Its mixer takes the exposed Master, Player, Zombie and Environment levels in decibels: 0
        /// is full level and -80 is silent.
        /// </summary>
        public AudioMixerGroup audiosGroup;



        /// <summary>
        /// Writes fixed sample values into the first weaponStore entry and refreshes testingData,
        /// so weaponStore needs at least one entry.
        /// </summary>
        public void UpdatePlayerData()
        {
            _PlayerData.weaponStore[0].name = "Alex Sample";
            _PlayerData.weaponStore[0].description = "This is my name";
            _PlayerData.weaponStore[0].ID = 1;
            _PlayerData.weaponStore[0].isPurchased = false;
            getData();

        }

        public void getData()
        {
            testingData.text = _PlayerData.weaponStore[0].name + "\n" + _PlayerData.weaponStore[0].description + "\n" +
                _PlayerData.weaponStore[0].ID.ToString() + "\n" + _PlayerData.weaponStore[0].isPurchased.ToString();
        }

        // Use this for initialization
        void Start()
        {
            // The dialogue manager is optional; when present, it is parented to this menu canvas.
            if (DialogueManager.Instance)
                DialogueManager.Instance.setCanvasParent(canvasObj);

            OpenMenu("Clear");

            // unlockedLevels is a count, so the last unlocked level has index unlockedLevels - 1.
            // With 3 unlocked, index 2 is shown, and with 0 unlocked the index would be -1.
            ShowLevelDetails(_playerDataInventory.unlockedLevels - 1);
            // Sync purchases before ShowGunData so that already owned weapons show as bought.
            UpdateWeaponUI();
            ShowGunData(0);

            //setup the sound and music
            if (!PlayerPrefs.HasKey("GameMusic"))
                PlayerPrefs.SetInt("GameMusic", 1);


            // On first run both settings default to on (1).
            if (!PlayerPrefs.HasKey("GameSound"))
                PlayerPrefs.SetInt("GameSound", 1);


            // Read before updateSound overwrites it.
            bool savedMusic = PlayerPrefs.GetInt("GameMusic") == 1;

            // Applies the saved music choice. The sound block below may override it.
            if (PlayerPrefs.GetInt("GameMusic") == 1)
            {
                musicToggle.isOn = true;
                updateMusic(true);
            }
            else
            {
                musicToggle.isOn = false;
                updateMusic(false);
            }


            // updateSound also forces music on or off, so with sound on the saved music choice is
            // set again after it; with sound off the music stays off.
            if (PlayerPrefs.GetInt("GameSound") == 1)
            {
                soundToggle.isOn = true;
                updateSound(true);
                musicToggle.isOn = savedMusic;
                updateMusic(savedMusic);
            }
            else
            {
                updateSound(false);
                soundToggle.isOn = false;
            }


        }
        /// <summary>
        /// Copies into the player inventory each weapon the gun inventory reports as purchased, so
        /// both agree on ownership.
        /// </summary>
        void UpdateWeaponUI()
        {
            for (int i = 0; i < _gunInventory._weapons.Length; i++)
            {
                if (_gunInventory.isPurchased(_gunInventory._weapons[i].weaponID))
                    _playerDataInventory.purchaseGun(_gunInventory._weapons[i].weaponID);
            }
        }
        //show player data with buttons
        public void ShowPlayerData(int selectedPlayer)
        {
            // The body indexes with selectedPlayer, not i, so it fills the same panel once for
            // each entry in Players. selectedPlayer must be a valid index, and upgradesUIData
            // needs a slot for every upgrade of that player.
            for (int i = 0; i < _playerDataInventory.Players.Length; i++)
            {
                if (_playerDataInventory.Players[selectedPlayer] != null)
                {
                    //store the value for later use
                    _playerDataInventory.selectedPlayer = selectedPlayer;

                    PlayerUI.Name.text = _playerDataInventory.Players[selectedPlayer].name;
                    PlayerUI.Description.text = _playerDataInventory.Players[selectedPlayer].description;

                    for (int j = 0; j < _playerDataInventory.Players[selectedPlayer].upgrades.Length; j++)
                    {
                        PlayerUI.upgradesUIData[j].name = _playerDataInventory.Players[selectedPlayer].upgrades[j].name;
                        PlayerUI.upgradesUIData[j].title.text = _playerDataInventory.Players[selectedPlayer].upgrades[j].name;

                        PlayerUI.upgradesUIData[j].percentage.text = _playerDataInventory.Players[selectedPlayer].upgrades[j].value + " %";

                        // percentage shows the current value, while this shows the tier at
                        // indexOfUpgrade. nextValue below shows the price at the same index.
                        PlayerUI.upgradesUIData[j].percentageNext.text = _playerDataInventory.Players[selectedPlayer].upgrades[j].upgrades[_playerDataInventory.Players[selectedPlayer].upgrades[j].indexOfUpgrade] + " %";

                        PlayerUI.upgradesUIData[j].nextValue.text = _playerDataInventory.Players[selectedPlayer].upgrades[j].upgradesCurrencyValues[_playerDataInventory.Players[selectedPlayer].upgrades[j].indexOfUpgrade] + "";

                        // The tier values are floats, so the bar fills to the value out of 100:
                        // 35 gives 1 - 65/100 = 0.35.
                        PlayerUI.upgradesUIData[j].currentFiller.fillAmount = 1 - (100 - _playerDataInventory.Players[selectedPlayer].upgrades[j].upgrades[_playerDataInventory.Players[selectedPlayer].upgrades[j].indexOfUpgrade]) / 100;

                        // Index of the tier after the current one. With 4 tiers and indexOfUpgrade
                        // 3, tempValue is 4, which is 4 or more, so it is clamped to 3 and the
                        // button is disabled. In that case nextFiller keeps whatever it showed
                        // before.
                        int tempValue = _playerDataInventory.Players[selectedPlayer].upgrades[j].indexOfUpgrade + 1;

                        if (tempValue >= _playerDataInventory.Players[selectedPlayer].upgrades[j].upgrades.Length)
                        {
                            tempValue = (_playerDataInventory.Players[selectedPlayer].upgrades[j].upgrades.Length) - 1;
                            PlayerUI.upgradesUIData[j].upgradeButton.enabled = false;
                        }
                        else
                        {
                            PlayerUI.upgradesUIData[j].upgradeButton.enabled = true;
                            PlayerUI.upgradesUIData[j].nextFiller.fillAmount = 1 - (100 - _playerDataInventory.Players[selectedPlayer].upgrades[j].upgrades[tempValue]) / 100;

                            // A per-iteration copy, so each click handler keeps this upgrade's
                            // name. The loop variable j is shared across iterations and would be
                            // read only when the click happens.
                            string name = PlayerUI.upgradesUIData[j].name;

                            // Cleared first so that showing the panel again does not stack
                            // handlers on the same button.
                            PlayerUI.upgradesUIData[j].upgradeButton.onClick.RemoveAllListeners();
                            PlayerUI.upgradesUIData[j].upgradeButton.onClick.AddListener(() =>
                            {
                                print(name + " is upgrading...");
                                // The upgrade is applied in the inventory, but this panel is not
                                // redrawn here.
                                _playerDataInventory.UpgradeToNext(selectedPlayer, name);
                            });
                        }
                    }
                }
                else
                {
                    Debug.Log("invalid Index, Please add players in inventory");
                }


            }//end for

        }//end show player data

        /// <summary>
        /// Finds the gun whose ID, not array index, equals weaponID. It fills the text and upgrade
        /// panels, spawns a 3D preview under WeaponsUI._parentPos and sets up the purchase button
        /// for owned or unowned state.
        /// </summary>
        public void ShowGunData(int weaponID)
        {
            for (int i = 0; i < _playerDataInventory.Guns.Length; i++)
            {
                if (_playerDataInventory.Guns[i].ID == weaponID)
                {
                    WeaponsUI.Name.text = _playerDataInventory.Guns[i].name;
                    WeaponsUI.Description.text = _playerDataInventory.Guns[i].description;

                    // show the object here.
                    lastModel = modelTest;

                    WeaponsUI._model = _playerDataInventory.Guns[i]._model3d;

                    // With worldPositionStays false, the model takes its prefab local placement
                    // relative to the parent. The per-gun Offset is then added in world space.
                    modelTest = Instantiate(WeaponsUI._model, WeaponsUI._parentPos.transform, false);
                    modelTest.transform.position = modelTest.transform.position + _playerDataInventory.Guns[i].Offset;

                    // The preview is moved to the "UI" layer. The foreach only reaches direct
                    // children, so deeper descendants keep their original layer.
                    modelTest.layer = LayerMask.NameToLayer("UI");

                    if (modelTest.transform.childCount > 0)
                    {
                        foreach (Transform children in modelTest.transform)
                        {
                            children.gameObject.layer = LayerMask.NameToLayer("UI");
                        }
                    }
                    modelTest.transform.localScale = Vector3.one * _playerDataInventory.Guns[i].modelSize;

                    // An already owned gun hides the purchase button and re-reports the purchase
                    // to the gun inventory.
                    if (_playerDataInventory.isItemPurchased(weaponID))
                    {
                        WeaponsUI.videoMsg.text = "You have already purchased this item";
                        WeaponsUI.PurchaseItemButton.onClick.RemoveAllListeners();

                        WeaponsUI.PurchaseItemButton.gameObject.SetActive(false);
                        _gunInventory.PurchaseWeapon(weaponID);
                    }
                    else
                    {
                        // "WatchVideo<ID>" holds the number of videos still needed. GetInt returns
                        // 0 when the key is absent, which gives "Watch Video 0 time".
                        WeaponsUI.videoMsg.text = "Watch Video " + PlayerPrefs.GetInt("WatchVideo" + _playerDataInventory.Guns[i].ID) + " time to get it.";

                        // Relabels the button through the Text on its first child, when there is
                        // one.
                        if (WeaponsUI.PurchaseItemButton.transform.GetChild(0).GetComponent<Text>())
                        {
                            WeaponsUI.PurchaseItemButton.transform.GetChild(0).GetComponent<Text>().text = "Watch Video";
                        }
                        WeaponsUI.PurchaseItemButton.gameObject.SetActive(true);
                        WeaponsUI.PurchaseItemButton.onClick.RemoveAllListeners();
                        WeaponsUI.PurchaseItemButton.onClick.AddListener(() =>
                        {
                            WatchToPurchase(weaponID);
                        });
                    }
                    // upgradesUIData needs at least as many slots as this gun has upgrades.
                    for (int j = 0; j < _playerDataInventory.Guns[i].upgrades.Length; j++)
                    {
                        WeaponsUI.upgradesUIData[j].name = _playerDataInventory.Guns[i].upgrades[j].name;
                        WeaponsUI.upgradesUIData[j].title.text = _playerDataInventory.Guns[i].upgrades[j].name;
                        WeaponsUI.upgradesUIData[j].percentage.text = _playerDataInventory.Guns[i].upgrades[j].value + " %";
                        WeaponsUI.upgradesUIData[j].percentageNext.text = _playerDataInventory.Guns[i].upgrades[j].upgrades[_playerDataInventory.Guns[i].upgrades[j].indexOfUpgrade] + " %";
                        WeaponsUI.upgradesUIData[j].nextValue.text = _playerDataInventory.Guns[i].upgrades[j].upgradesCurrencyValues[_playerDataInventory.Guns[i].upgrades[j].indexOfUpgrade] + "";
                        WeaponsUI.upgradesUIData[j].currentFiller.fillAmount = 1 - (100 - _playerDataInventory.Guns[i].upgrades[j].upgrades[_playerDataInventory.Guns[i].upgrades[j].indexOfUpgrade]) / 100;
                    }

                }
            }//end for
            // Destroys the previous preview only after the new one exists, so the view is never
            // empty between the two.
            if (lastModel != null)
                Destroy(lastModel);
        }

        public void closeConfirmationPanel()
        {
            WeaponsUI.confirmationPanel.SetActive(false);
        }
        /// <summary>
        /// Does nothing when no ads manager exists or no rewarded video is ready. The callback is
        /// subscribed before the video is shown, and CallBackVideo removes it again.
        /// </summary>
        void weaponPurchaseVideo(int weaponId)
        {
            if (AdsManager.Instance && AdsManager.Instance.isRewardedVideoReady())
            {
                AdsManager.rewardedVideoCallBack += CallBackVideo;
                AdsManager.Instance.ShowRewardedVideo(RewardType.WeaponPurcahse, weaponId);

            }
        }
        //watch video to purchase
        void WatchToPurchase(int weaponId)
        {
            print("Item : " + weaponId + " is going to purchase");
            WeaponsUI.confirmationPanel.SetActive(true);
            WeaponsUI.PurchaseItemConfirmation.onClick.RemoveAllListeners();
            WeaponsUI.PurchaseItemConfirmation.onClick.AddListener(() =>
            {
                weaponPurchaseVideo(weaponId);
            });
        }


        /// <summary>
        /// value carries the weaponId given to ShowRewardedVideo. A completed video lowers both the
        /// gun field and the "WatchVideo&lt;ID&gt;" pref by one. For example, a pref of 2 becomes 1
        /// and the message asks for 1 more, and the next completed video reaches 0 and unlocks the
        /// gun.
        /// </summary>
        void CallBackVideo(RewardType typeOfReward, RewardedVideoResult result, int value)
        {

            // Unsubscribed first, so one video delivers one result. A new request subscribes
            // again.
            AdsManager.rewardedVideoCallBack -= CallBackVideo;

            if (result == RewardedVideoResult.Completed)
            {
                for (int i = 0; i < _playerDataInventory.Guns.Length; i++)
                {
                    if (_playerDataInventory.Guns[i].ID == value)
                    {
                        _playerDataInventory.Guns[i].watchVideoPurcahse--;
                        PlayerPrefs.SetInt("WatchVideo" + _playerDataInventory.Guns[i].ID, PlayerPrefs.GetInt("WatchVideo" + _playerDataInventory.Guns[i].ID) - 1);

                        if (PlayerPrefs.GetInt("WatchVideo" + _playerDataInventory.Guns[i].ID) <= 0)
                        {

                            // Clamped to 0 because an absent key reads 0, and 0 - 1 gives -1. That
                            // case unlocks the gun on the first completed video.
                            PlayerPrefs.SetInt("WatchVideo" + _playerDataInventory.Guns[i].ID, 0);
                            _playerDataInventory.purchaseGun(value);
                            WeaponsUI.PurchaseItemButton.onClick.RemoveAllListeners();
                            WeaponsUI.PurchaseItemButton.gameObject.SetActive(false);
                            _gunInventory.PurchaseWeapon(value);
                            // The achievement is identified by the gun's name.
                            if (GPGSHandler.Instance)
                                GPGSHandler.Instance.addSimpleAchievement(_playerDataInventory.Guns[i].name);
                            WeaponsUI.videoMsg.text = "You have already purchased this item";
                        }
                        else
                        {
                            WeaponsUI.videoMsg.text = "Watch Video " + PlayerPrefs.GetInt("WatchVideo" + _playerDataInventory.Guns[i].ID) + " time to get it.";
                        }

                    }
                }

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


        //In APP
        void OnEnable()
        {
            // Paired with OnDisable, so purchases are only handled while this menu is active.
            InAppManagerManual.InAppManager.itemPurchasedCallBack += ItemPurchased;
        }

        void OnDisable()
        {
            InAppManagerManual.InAppManager.itemPurchasedCallBack -= ItemPurchased;
        }

        void PurchaseItem(string sku)
        {
            print("Item : " + sku + " is going to purchase");
            InAppManagerManual.InAppManager.Instance.PurchaseProduct(sku);
        }

        /// <summary>
        /// On success productIdOrError is the product ID given to the inventory; on failure it is
        /// the error text, shown as is.
        /// </summary>
        void ItemPurchased(bool success, string productIdOrError)
        {
            if (success)
                _playerDataInventory.PurchasedItem(productIdOrError);
            else
                DialogueManager.Instance.ShowDialogueBox("Sorry", productIdOrError, "OK", "Accept");
        }

        /// <summary>
        /// UI slot i shows ItemsPurchases[i], so ItemsPurchases needs at least InAppUI.Length
        /// entries.
        /// </summary>
        public void ShowInAppData()
        {
            for (int i = 0; i < InAppUI.Length; i++)
            {
                InAppUI[i].Name.text = _playerDataInventory.ItemsPurchases[i].name;
                InAppUI[i].RewardValue.text = _playerDataInventory.ItemsPurchases[i].rewardValue.ToString();
                InAppUI[i].PriceValue.text = _playerDataInventory.ItemsPurchases[i].priceValue;

                // A per-iteration copy, so each button buys its own SKU.
                string skuValue = _playerDataInventory.ItemsPurchases[i].sku;


                InAppUI[i].PurchaseItemButton.onClick.RemoveAllListeners();
                InAppUI[i].PurchaseItemButton.onClick.AddListener(() =>
                {
                    PurchaseItem(skuValue);
                });
            }

        }


        /// <summary>
        /// Other menus are hidden and disabled at once. The match keeps its current alpha, and
        /// Update fades it in. A name that matches no menu leaves every menu hidden.
        /// </summary>
        public void OpenMenu(string menuName)
        {
            print(menuName + " Opened");
            // Must be saved before CurrentMenuName changes, because the interstitial check below
            // compares the previous and the new menu.
            LastMenuName = CurrentMenuName;
            foreach (var obj in totalMenues)
            {
                if (obj.name.Equals(menuName))
                {
                    currentMenu = obj.GetComponent<CanvasGroup>();
                    isChanged = true;
                }
                else
                {
                    obj.GetComponent<CanvasGroup>().alpha = 0;
                    obj.GetComponent<CanvasGroup>().blocksRaycasts = false;
                    obj.GetComponent<CanvasGroup>().interactable = false;
                }
            }

            CurrentMenuName = menuName;

            // The gun preview parent is visible only on the gun selection menu.
            if (menuName == "GunSelection")
                WeaponsUI._parentPos.SetActive(true);
            else
                WeaponsUI._parentPos.SetActive(false);

            if (CurrentMenuName == "Levels")
                ShowLevelDetails(_playerDataInventory.unlockedLevels - 1);




            // An interstitial is shown when going from Levels to GunSelection, or when opening
            // ExitGame.
            if ((LastMenuName == "Levels" && CurrentMenuName == "GunSelection") || (CurrentMenuName == "ExitGame"))
            {
                if (AdsManager.Instance)
                {
                    AdsManager.Instance.ShowChartboostInterstitial();
                }
            }

            // The banner shows only on the "Clear" menu and is hidden on every other menu.
            if (menuName.Equals("Clear"))
            {
                if (AdsManager.Instance)
                    AdsManager.Instance.ShowBanner(true);
            }
            else
            {
                if (AdsManager.Instance)
                    AdsManager.Instance.ShowBanner(false);
            }

        }

        //set lerping close menu
        void Update()
        {
            if (isChanged)
            {
                // timeElapsed is also the lerp fraction, and alpha lerps from its current value,
                // so the fade speeds up. With timeToChangeMenu 2 at 60 fps, the first step moves
                // alpha about 0.8% of the way. At 0.9 it snaps to 1 and input is enabled.
                timeElapsed += Time.deltaTime / timeToChangeMenu;

                currentMenu.alpha = Mathf.Lerp(currentMenu.alpha, 1, timeElapsed);
                if (currentMenu.alpha >= 0.9f)
                {
                    currentMenu.alpha = 1;
                    currentMenu.interactable = true;
                    currentMenu.blocksRaycasts = true;
                    timeElapsed = 0;
                    isChanged = false;
                }
            }



            if (CurrentMenuName.Equals("GunSelection"))
            {
                gunView.transform.Rotate(rotateEuler, Time.deltaTime * speedOfRotate);
            }
        }//ending set menu change manual


        public void ShowLevelDetails(int levelNumber)
        {
            // levelNumber indexes totalLevels and the "HeadShots_<n>" and "ScorePoints_<n>" keys,
            // so it must be in range.
            print(_playerDataInventory.totalLevels[levelNumber].name + " is Locked: " + _playerDataInventory.isLocked(levelNumber));

            if (_playerDataInventory.isLocked(levelNumber))
            {
                LevelUI.startButtonObj.interactable = false;
                LevelUI.Name.text = _playerDataInventory.totalLevels[levelNumber].name + " :Locked";
                LevelUI.headShotCount.text = string.Empty;
                LevelUI.scoreCount.text = string.Empty;
                LevelUI.Description.text = string.Empty;
                // Stops any description still being typed. This also stops every other coroutine
                // running on this behaviour.
                StopAllCoroutines();
                StartCoroutine(typeMessage("This is locked level. Please clear the previous level to be unlocked."));
            }
            else
            {


                // Only unlocked levels become the selected level, which decides what the start
                // button plays.
                _playerDataInventory.setSelectedLevel(levelNumber);
                LevelUI.Name.text = _playerDataInventory.totalLevels[levelNumber].name;
                LevelUI.Description.text = string.Empty;
                LevelUI.headShotCount.text = PlayerPrefs.GetInt("HeadShots_" + levelNumber) + "";
                LevelUI.scoreCount.text = PlayerPrefs.GetInt("ScorePoints_" + levelNumber) + "";
                LevelUI.startButtonObj.interactable = true;
                StopAllCoroutines();
                StartCoroutine(typeMessage(_playerDataInventory.totalLevels[levelNumber].description));
            }
        }

        /// <summary>
        /// Adds one character per wait, with a trailing " _" cursor, then writes the full text
        /// without the cursor. Each wait lasts at least one frame, so at 60 fps about 60 characters
        /// appear per second.
        /// </summary>
        IEnumerator typeMessage(string msg)
        {
            string _msg = string.Empty;
            foreach (char item in msg)
            {
                _msg += item;
                LevelUI.Description.text = _msg + " _";
                yield return new WaitForSeconds(0.01f);
            }

            LevelUI.Description.text = _msg;
            StopCoroutine("typeMessage");
        }


        /// <summary>
        /// Passing false cancels the exit and returns to the "Clear" menu.
        /// </summary>
        public void ExitGame(bool exit)
        {
            if (exit)
            {
                Application.Quit();
            }

            else
                OpenMenu("Clear");
        }


        /// <summary>
        /// Without a dialogue manager, nothing loads.
        /// </summary>
        public void PlayGame()
        {
            if (DialogueManager.Instance)
                DialogueManager.Instance.showLoading("ZombieGame");
        }

        public void MoreGames()
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
        }


        /// <summary>
        /// Sound on also forces music on and sets Zombie 10 dB below full. Sound off silences
        /// Master, Player and Zombie and turns music off. Both branches save "GameSound".
        /// </summary>
        public void updateSound(bool canChange)
        {


            if (canChange)
            {
                PlayerPrefs.SetInt("GameSound", 1);
                audiosGroup.audioMixer.SetFloat("Master", 0);
                updateMusic(true);
                musicToggle.isOn = true;



                audiosGroup.audioMixer.SetFloat("Player", 0);
                audiosGroup.audioMixer.SetFloat("Zombie", -10);
            }
            else
            {
                PlayerPrefs.SetInt("GameSound", 0);
                audiosGroup.audioMixer.SetFloat("Master", -80);
                updateMusic(false);
                musicToggle.isOn = false;
                audiosGroup.audioMixer.SetFloat("Player", -80);
                audiosGroup.audioMixer.SetFloat("Zombie", -80);
            }
        }



        /// <summary>
        /// Controls only the Environment group, saving the choice under "GameMusic".
        /// </summary>
        public void updateMusic(bool canChange)
        {

            if (canChange)
            {
                PlayerPrefs.SetInt("GameMusic", 1);
                audiosGroup.audioMixer.SetFloat("Environment", 0);

            }
            else
            {
                PlayerPrefs.SetInt("GameMusic", 0);
                audiosGroup.audioMixer.SetFloat("Environment", -80);
            }

        }


    }//main class
}//end class namespace


/// <summary>
/// The holder classes below are serializable so that their UI references can be assigned in the
/// Inspector.
/// </summary>
[System.Serializable]
public class LevelUIdata
{
    public Text Name;
    public Text Description;
    public Button startButtonObj;
    public Text headShotCount;
    public Text scoreCount;
}


[System.Serializable]
public class PlayerUIData
{
    public Text Name;
    public Text Description;
    public Button PurchaseItemButton;
    public upgradeUI[] upgradesUIData;
}


[System.Serializable]
public class upgradeUI
{
    public Text title;
    public Text percentage;
    public Text percentageNext;
    public Text nextValue;

    public Image currentFiller;
    public Image nextFiller;

    public Button upgradeButton;
    /// <summary>
    /// Overwritten with the upgrade's name when a panel is filled, and passed to UpgradeToNext as
    /// the upgrade key.
    /// </summary>
    public string name = "Stamina/AIM";
}

//Weapon inventory UI
[System.Serializable]
public class WeaponInventoryUI
{
    public Text Name;
    public Text Description;
    public Text videoMsg;
    public Button PurchaseItemButton;
    public Button PurchaseItemConfirmation;
    public GameObject confirmationPanel;
    public GameObject _parentPos;
    public GameObject _model;

    public upgradeUI[] upgradesUIData;
    public float size = 500f;
}

//InApp purcahses
[System.Serializable]
public class InAppItem
{
    public Text Name;
    public Text PriceValue;
    public Text RewardValue;

    public Button PurchaseItemButton;
}


[System.Serializable]
public class MissionDetails
{
    public Text NameMap;
    public Text completePercentage;
    public Image levelFiller;
}


[System.Serializable]
public class LeaderBoardData
{
    public Text PlayerUserName;
    public Text encouragingMsgs;
    public Image profilePic;

    public int indexOfmsg;
    public string[] msgs;
    public float FadeTime = 5f;
}


[System.Serializable]
public class CurrencyUI
{
    public Text totalCurrency;
    public Button currencyClickButton;
}
