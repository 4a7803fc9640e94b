/*
 * Builds the game's three scenes in code and registers each builder with Host under a name and
 * index. Every builder creates GameObjects, adds the game's scripts to them and fills their fields
 * the way an inspector would. Obj creates and parents an object, and Ui adds a RectTransform
 * first; Label, Img and Btn build UI pieces on Ui, while Placeholder and Clip make blank art.
 * Program calls Register before loading Splash, so the clear-prefs flag is stored before Splash
 * hands it to the initializer. The builders load data assets from Resources and write art
 * references into them.
 */
using System;
using System.Linq;
using AdsManagerManual;
using BrasaRia.Scripts;
using DialogueManagerManual;
using DialogueManagerManual.Dialogues;
using DialogueManagerManual.Loading;
using FPSWeapons;
using FPSWeapons.Inventory;
using Greyman;
using InAppManagerManual;
using Lanbevel.Scripts;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;
using UnityEngine.UI;
using ZombieGame;

namespace Example
{
    /// <summary>
    /// The game's three scenes, built in code from its scripts with their fields wired as the
    /// scripts read them: Splash (0), ZombieMain (1), ZombieGame (2). Missing art is blank.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Read only while Splash builds.
        /// </summary>
        static bool clearPrefsData;

        public static void Register(bool clearPrefs)
        {
            clearPrefsData = clearPrefs;
            Host.RegisterScene("Splash", 0, Splash);
            Host.RegisterScene("ZombieMain", 1, ZombieMain);
            Host.RegisterScene("ZombieGame", 2, ZombieGame);
        }

        /// <summary>
        /// The canvas and the managers, which persist; the initializer opens the main menu.
        /// </summary>
        static void Splash()
        {
            // Splash's canvas goes to GameInitializer as canvasObj. The DialogueManager receives
            // two prefab roots that are built before any script runs.
            GameObject canvas = Ui("Canvas", null, typeof(Canvas));
            DialogueManager dialogs = Obj("DialogueManager", null, typeof(DialogueManager)).GetComponent<DialogueManager>();
            dialogs.dialogueBoxPrefab = DialogPrefab();
            dialogs.loadingPrefab = LoadingPrefab();

            GameInitializer initializer = Obj("GameInitializer", null, typeof(GameInitializer)).GetComponent<GameInitializer>();
            initializer.canvasObj = canvas;
            // Program's "clear" argument reaches the game only through this field.
            initializer.ClearPrefsData = clearPrefsData;

            AdsManager ads = Obj("AdsManager", null, typeof(AdsManager)).GetComponent<AdsManager>();
            ads.adsPlatform = AdsPlatform.Android;
            ads.admobAppId = "admob-app";
            ads.bannerID = "admob-banner";
            ads.interstitialID = "admob-interstitial";
            ads.rewardedVideoID = "admob-rewarded";
            ads.unityAdsID = "unity-ads-game";
            ads.appID = "chartboost-app";
            ads.appSignature = "chartboost-signature";

            InAppManager store = Obj("InAppManager", null, typeof(InAppManager)).GetComponent<InAppManager>();
            store.platform = AdsPlatform.Android;
            // As the inspector lists them; loading PlayerData here would seed its saved keys before
            // ClearPrefsData deletes them.
            store.productItems.Add(new InAppManager.Products { Name = "Pocket Cash", sku = "cash_5000", itemValue = "$0.99" });
            store.productItems.Add(new InAppManager.Products { Name = "Bag of Cash", sku = "cash_15000", itemValue = "$2.99" });
            store.productItems.Add(new InAppManager.Products { Name = "Cash Crate", sku = "cash_50000", itemValue = "$7.99" });

            Obj("GPGSHandler", null, typeof(GPGSHandler));
        }

        static GameObject DialogPrefab()
        {
            // The box is a tree under DialogBox: a DialogFrame holding the title text, the body
            // text and an Accept button that reads OK.
            GameObject root = Ui("DialogBox", null, typeof(DialogueBox));
            DialogueBox box = root.GetComponent<DialogueBox>();
            // Ui always adds a RectTransform, so casting the frame's transform succeeds.
            box.myBox = (RectTransform)Ui("DialogFrame", root.transform).transform;
            box.titleTxt = Label("DialogTitle", box.myBox);
            box.descTxt = Label("DialogText", box.myBox);
            box.acceptBtn = Btn("Accept", box.myBox, "OK");
            // MakePrefab is called last, once every child and field is in place.
            Host.MakePrefab(root);
            return root;
        }

        static GameObject LoadingPrefab()
        {
            GameObject root = Ui("LoadingScreen", null, typeof(LoadingScreen));
            LoadingScreen loading = root.GetComponent<LoadingScreen>();
            loading.loadingBar = Img("LoadingBar", root.transform);
            // The bar starts at fillAmount 0, so a new loading screen shows no progress.
            loading.loadingBar.fillAmount = 0;
            loading.pecentage = Label("LoadingPercent", root.transform);
            Host.MakePrefab(root);
            return root;
        }

        /// <summary>
        /// The main menu: UIHandler with its menus, the currency text, the games panel and ad removal.
        /// </summary>
        static void ZombieMain()
        {
            // Loaded first because its Guns entries get their models here; Resources.Load of the
            // same path later returns this same asset, with the models already set.
            PlayerDataInventory data = Resources.Load<PlayerDataInventory>("PlayerData");
            foreach (PlayerCharacter gun in data.Guns)
            {
                // Each gun gets a blank model named by its ID. ID 3 gives GunModel3 with one
                // child, GunModel3Part.
                gun._model3d = Placeholder("GunModel" + gun.ID);
            }
            GameObject canvas = Ui("Canvas", null, typeof(Canvas));
            Transform c = canvas.transform;

            UIHandler ui = Obj("UIHandler", null, typeof(UIHandler)).GetComponent<UIHandler>();
            ui._PlayerData = Resources.Load<GameManager.PlayerData>("GameData");
            ui._playerDataInventory = data;
            ui._gunInventory = Resources.Load<WeaponInventory>("WeaponInventory");
            ui.canvasObj = canvas;
            ui.testingData = Label("TestData", c);
            // Order matters: totalMenues[i] is the menu named menus[i]. The lines below take
            // Levels, GunSelection, Players, Store and Settings as indices 0 to 4, and ExitGame as
            // 5.
            string[] menus = { "Levels", "GunSelection", "Players", "Store", "Settings", "ExitGame" };
            // Each menu carries a CanvasGroup, so setting its alpha to 0 also hides the menu from
            // Commands.Screen.
            ui.totalMenues = menus.Select(name => Ui(name, c, typeof(CanvasGroup)).GetComponent<CanvasGroup>()).ToArray();
            Transform levels = ui.totalMenues[0].transform, guns = ui.totalMenues[1].transform, players = ui.totalMenues[2].transform;
            Transform store = ui.totalMenues[3].transform, settings = ui.totalMenues[4].transform;
            Label("ExitQuestion", ui.totalMenues[5].transform, "Do you want to exit?");

            // The level panel's fields all live under the Levels menu: two texts, a Start button
            // and two count labels.
            ui.LevelUI = new LevelUIdata
            {
                Name = Label("LevelName", levels),
                Description = Label("LevelDescription", levels),
                startButtonObj = Btn("StartLevel", levels, "Start"),
                headShotCount = Label("LevelHeadShots", levels),
                scoreCount = Label("LevelScore", levels)
            };
            ui.PlayerUI = new PlayerUIData
            {
                Name = Label("PlayerName", players),
                Description = Label("PlayerDescription", players),
                PurchaseItemButton = Btn("PlayerPurchase", players, "Purchase"),
                upgradesUIData = UpgradeRows("PlayerUpgrade", players)
            };
            // The confirmation panel is created active so its Yes button can be built inside it,
            // and is deactivated only after WeaponsUI is filled.
            GameObject confirmation = Ui("GunConfirmPanel", guns);
            ui.WeaponsUI = new WeaponInventoryUI
            {
                Name = Label("GunName", guns),
                Description = Label("GunDescription", guns),
                videoMsg = Label("GunVideoMsg", guns),
                PurchaseItemButton = Btn("GunPurchase", guns, "Get"),
                PurchaseItemConfirmation = Btn("GunConfirm", confirmation.transform, "Yes"),
                confirmationPanel = confirmation,
                _parentPos = Obj("GunModelParent", guns),
                upgradesUIData = UpgradeRows("GunUpgrade", guns)
            };
            // Once this runs, GameObject.Find can no longer reach GunConfirm until the UI
            // reactivates the panel.
            confirmation.SetActive(false);
            // gunView and WeaponsUI._parentPos are the same GunModelParent object.
            ui.gunView = ui.WeaponsUI._parentPos;
            ui.speedOfRotate = 30;
            ui.rotateEuler = Vector3.up;
            // One row of four UI pieces per ItemsPurchases entry, named by position: the second
            // entry gets InApp1Name, InApp1Price, InApp1Reward and InApp1Buy. An empty list gives
            // an empty array.
            ui.InAppUI = data.ItemsPurchases.Select((item, i) => new InAppItem
            {
                Name = Label("InApp" + i + "Name", store),
                PriceValue = Label("InApp" + i + "Price", store),
                RewardValue = Label("InApp" + i + "Reward", store),
                PurchaseItemButton = Btn("InApp" + i + "Buy", store, "Buy")
            }).ToArray();
            ui.soundToggle = Ui("SoundToggle", settings, typeof(Toggle)).GetComponent<Toggle>();
            ui.musicToggle = Ui("MusicToggle", settings, typeof(Toggle)).GetComponent<Toggle>();
            // Listeners are added in code, as the inspector would wire them, so clicking
            // SoundToggle calls updateSound with the toggle's new isOn value.
            ui.soundToggle.onValueChanged.AddListener(ui.updateSound);
            ui.musicToggle.onValueChanged.AddListener(ui.updateMusic);
            ui.audiosGroup = new AudioMixerGroup();

            MainMenu mainMenu = Obj("MainMenu", null, typeof(MainMenu)).GetComponent<MainMenu>();
            // The label is seeded from the asset's totalCurrency, so a total of 5000 shows as "$
            // 5000".
            mainMenu.totalCurrencyTxt = Label("Currency", c, "$ " + data.totalCurrency);

            GPGUIHandler games = Ui("GamesPanel", c, typeof(GPGUIHandler)).GetComponent<GPGUIHandler>();
            // The games panel's four fields are children of the panel, which sits directly under
            // the canvas.
            games.profileImg = Img("ProfileImage", games.transform);
            games.profileName = Label("ProfileName", games.transform);
            games.statusText = Label("ProfileStatus", games.transform);
            games.scorPoints = Label("ProfileScore", games.transform);

            RemovingAds removeAds = Ui("RemoveAds", c, typeof(RemovingAds)).GetComponent<RemovingAds>();
            removeAds.watchedVideo = Label("RemoveAdsCount", removeAds.transform);
            removeAds.bgImage = Img("RemoveAdsBackground", removeAds.transform);
            // colors holds a single white entry.
            removeAds.colors = new[] { Color.white };
            // The confirmation panel stays active here.
            removeAds.confirmationPanel = Ui("RemoveAdsPanel", removeAds.transform);
        }

        static upgradeUI[] UpgradeRows(string prefix, Transform parent)
        {
            // Two rows, j = 0 and 1, each of seven pieces named prefix + j + part. For the prefix
            // PlayerUpgrade, the first row's button is PlayerUpgrade0Button, with the child
            // PlayerUpgrade0ButtonLabel.
            return Enumerable.Range(0, 2).Select(j => new upgradeUI
            {
                title = Label(prefix + j + "Title", parent),
                percentage = Label(prefix + j + "Value", parent),
                percentageNext = Label(prefix + j + "Next", parent),
                nextValue = Label(prefix + j + "Price", parent),
                currentFiller = Img(prefix + j + "Bar", parent),
                nextFiller = Img(prefix + j + "NextBar", parent),
                upgradeButton = Btn(prefix + j + "Button", parent, "Upgrade")
            }).ToArray();
        }

        /// <summary>
        /// The game: HUD and panels, the player with one weapon object per weapon, the weapon menu
        /// and three levels whose targets are zombies.
        /// </summary>
        static void ZombieGame()
        {
            // Both assets are loaded once here and handed to GameController, LevelManager, the
            // weapon selector and the pause panel.
            PlayerDataInventory data = Resources.Load<PlayerDataInventory>("PlayerData");
            WeaponInventory weapons = Resources.Load<WeaponInventory>("WeaponInventory");
            foreach (Weapons weapon in weapons._weapons)
            {
                // Each weapon gets a blank 8 by 8 sprite pivoted at its centre, written into the
                // loaded asset.
                weapon.icon = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(.5f, .5f));
            }
            GameObject canvas = Ui("Canvas", null, typeof(Canvas));
            Transform c = canvas.transform;

            GameController game = Obj("GameController", null, typeof(GameController)).GetComponent<GameController>();
            game.canvasObj = canvas;
            game._playerData = data;
            game.currentTargetTxt = Label("TargetDone", c);
            game.totalTargetTxt = Label("TargetTotal", c);
            game.fillBar = Img("TargetBar", c);
            // The score popup is built at the scene root rather than under the canvas and marked
            // as a prefab; its waitTime of 1 is set on the prefab itself.
            GameObject popup = Ui("ScorePopup", null, typeof(Text), typeof(waitAndDestroy));
            popup.GetComponent<waitAndDestroy>().waitTime = 1f;
            Host.MakePrefab(popup);
            game.scorePrefab = popup;
            game.scorePrefabParent = Ui("ScorePopups", c);
            // The three panels are built under the canvas and returned inactive, so their labels
            // can't be found by name until the game shows them.
            game.levelCompletedPanel = CompletePanel(c);
            game.levelFailedPanel = FailedPanel(c);
            game.levelPausePanel = PausePanel(c, weapons);
            Obj("Indicators", null, typeof(OffScreenIndicator));

            // Commands finds the player by the name playerController: it is the default collider
            // for "enter" and the object "look" turns, so renaming it breaks both.
            GameObject player = Obj("playerController", null, typeof(Collider), typeof(AudioSource), typeof(playercontroller), typeof(weaponselector));
            player.tag = "Player";
            // As a first-person controller stands: its pivot at body height, 1 above the floor.
            player.GetComponent<Collider>().center = Vector3.zero;
            // With the pivot 1 above the floor, a radius of 1 makes the player's sphere reach down
            // to the floor.
            player.GetComponent<Collider>().radius = 1f;
            weaponselector hands = player.GetComponent<weaponselector>();
            hands._gunNameTxt = Label("GunNameHud", c);
            hands._gunTotalBullets = Label("AmmoReserve", c);
            hands._gunCurrentBulletTxt = Label("AmmoClip", c);
            hands._grenadesTxt = Label("Grenades", c);
            hands._gunIcon = Img("GunIcon", c);
            hands.switchsound = Clip("Switch");
            hands.AIM = Ui("Sight", c);
            // The sight starts hidden, so GameObject.Find can't reach Sight until a script shows
            // it.
            hands.AIM.SetActive(false);
            hands.weaponInfoobj = Label("WeaponInfo", c, "Hold to aim").gameObject;
            hands.HaveWeapons = new bool[0];
            // Ammo follows the order of weapons._weapons: entry i holds the TotalBullets of weapon
            // i.
            hands.WeaponsAmmo = weapons._weapons.Select(w => w.TotalBullets).ToArray();
            // Damage is looked up by weaponID, not by list position: weaponID 3 gets 100 and
            // weaponID 4 gets 50. The table has nine entries, for IDs 0 to 8.
            float[] damage = { 25, 25, 20, 100, 50, 100, 30, 80, 60 };
            hands.Weapons = weapons._weapons.Select(w =>
            {
                // Each weapon is a child of the player named Gun plus its ID, raised 0.6 above the
                // pivot; Commands.Look aims from the first of these.
                GameObject weapon = Obj("Gun" + w.weaponID, player.transform, typeof(Gun));
                weapon.transform.localPosition = new Vector3(0, 0.6f, 0);
                weapon.GetComponent<Gun>().weaponID = w.weaponID;
                weapon.GetComponent<Gun>().damage = damage[w.weaponID];
                weapon.GetComponent<Gun>().totalBullets = w.TotalBullets;
                return weapon.transform;
            }).ToArray();

            WeaponSelection selection = Obj("WeaponSelection", null, typeof(WeaponSelection)).GetComponent<WeaponSelection>();
            selection._FPSWeapons = weapons;
            selection._inventory_player = hands;
            selection.inventoryObj = Ui("WeaponMenu", c, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
            // Alpha 0 hides the menu from Commands.Screen without deactivating it, so its weapon
            // buttons stay findable by name.
            selection.inventoryObj.alpha = 0;
            selection._parentTotalUIWeapon = Ui("WeaponList", selection.inventoryObj.transform).transform;
            foreach (Weapons w in weapons._weapons)
            {
                // Each entry carries an Image, a Button and a WeaponItem and is named Weapon plus
                // the weaponID, so Weapon2 has the child Weapon2Label. The label text is left
                // empty.
                GameObject item = Ui("Weapon" + w.weaponID, selection._parentTotalUIWeapon, typeof(Image), typeof(Button), typeof(WeaponItem));
                Label("Weapon" + w.weaponID + "Label", item.transform);
                WeaponItem weaponItem = item.GetComponent<WeaponItem>();
                weaponItem.weaponID = w.weaponID;
                weaponItem.weaponName = w.weaponName;
                // Locked entries are tinted grey and unlocked ones white.
                weaponItem.LockedColor = new Color32(90, 90, 90, 255);
                weaponItem.UnlockedColor = new Color32(255, 255, 255, 255);
            }
            selection.OpenInventoryToggle = Ui("InventoryToggle", c, typeof(Toggle)).GetComponent<Toggle>();
            // Both toggles are wired in code, so "click InventoryToggle" flips isOn and calls
            // ActivateInventory with the new value.
            selection.OpenInventoryToggle.onValueChanged.AddListener(selection.ActivateInventory);
            selection.AimingToggler = Ui("AimToggle", c, typeof(Toggle)).GetComponent<Toggle>();
            selection.AimingToggler.onValueChanged.AddListener(selection.isAiming);
            selection.tempPurchase = Ui("WeaponOffer", c);
            selection.itemDetails = Label("WeaponOfferText", selection.tempPurchase.transform);
            selection.watchVideoBtn = Btn("WeaponOfferWatch", selection.tempPurchase.transform, "Watch Video");
            // The offer panel is hidden only after its text and Watch Video button are built
            // inside it.
            selection.tempPurchase.SetActive(false);

            LevelManager levels = Obj("LevelManager", null, typeof(LevelManager)).GetComponent<LevelManager>();
            levels._playerData = data;
            levels.playerTrans = player.transform;
            // Three levels, each a root Level i with a Targets child used as levelPrefab and a
            // Start child at x = 50·i, height 1, so Level2Start is at (100,1,0).
            levels.totalLevels = new LevelData[3];
            Transform[] targets = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject level = Obj("Level" + i, null);
                targets[i] = Obj("Level" + i + "Targets", level.transform).transform;
                GameObject start = Obj("Level" + i + "Start", level.transform);
                start.transform.position = new Vector3(50 * i, 1, 0);
                levels.totalLevels[i] = new LevelData { levelPrefab = targets[i].gameObject, playerPos = start };
            }
            // The ragdoll prefab is a root with one rigid-body bone; only Zombie3 receives it.
            GameObject ragdoll = Obj("ZombieRagdoll", null, typeof(Rigidbody));
            Obj("ZombieRagdollBone", ragdoll.transform, typeof(Rigidbody));
            Host.MakePrefab(ragdoll);
            // Level 0 gets three zombies, level 1 gets one and level 2 gets two, each placed near
            // its level's start along x.
            Zombie("Zombie1", targets[0], new Vector3(0, 0, 10), null);
            // Zombie2 is kept so Wave1 can list it among the objects it enables.
            GameObject held = Zombie("Zombie2", targets[0], new Vector3(0, 0, 24), null);
            Zombie("Zombie3", targets[0], new Vector3(4, 0, 14), ragdoll);
            Zombie("Zombie4", targets[1], new Vector3(50, 0, 10), null);
            Zombie("Zombie5", targets[2], new Vector3(100, 0, 10), null);
            Zombie("Zombie6", targets[2], new Vector3(104, 0, 12), null);

            // The triggers and the terrorist go under Level0 itself, beside its Targets child
            // rather than inside it.
            Transform level0 = targets[0].parent;
            // Wave2 is built first so Wave1 can point nextWave at it; it enables nothing. Both
            // wave spheres have radius 2: Wave1 at z 20 spans z 18 to 22 and Wave2 at z 30 spans
            // 28 to 32.
            WaveManager wave2 = Trigger("Wave2", level0, new Vector3(0, 0, 30), 2f, typeof(WaveManager)).GetComponent<WaveManager>();
            wave2.enableObj = new GameObject[0];
            WaveManager wave1 = Trigger("Wave1", level0, new Vector3(0, 0, 20), 2f, typeof(WaveManager)).GetComponent<WaveManager>();
            wave1.enableObj = new[] { held };
            wave1.nextWave = wave2.gameObject;
            // The ammo box at z 3 is a radius-1 sphere holding weaponNumber 0 and 30 rounds; the
            // weapon pickup sits 2 units to its side with weaponNumber 2.
            TriggerClip clip = Trigger("AmmoBox", level0, new Vector3(0, 0, 3), 1f, typeof(TriggerClip)).GetComponent<TriggerClip>();
            clip.weaponNumber = 0;
            clip.ammo = 30;
            Trigger("WeaponPickup", level0, new Vector3(2, 0, 3), 1f, typeof(TriggerWeapon)).GetComponent<TriggerWeapon>().weaponNumber = 2;
            Terrorist(level0);
        }

        static LevelComplete CompletePanel(Transform c)
        {
            LevelComplete panel = Ui("LevelCompletePanel", c, typeof(LevelComplete)).GetComponent<LevelComplete>();
            panel.cashTxt = Label("CompleteCash", panel.transform);
            panel.bonusTxt = Label("CompleteBonus", panel.transform);
            panel.headTxt = Label("CompleteHeadShots", panel.transform);
            panel.scoreTxt = Label("CompleteScore", panel.transform);
            // A timeToComplete of 1 is set on both result panels.
            panel.timeToComplete = 1;
            panel.gameObject.SetActive(false);
            return panel;
        }

        static LevelFailed FailedPanel(Transform c)
        {
            LevelFailed panel = Ui("LevelFailedPanel", c, typeof(LevelFailed)).GetComponent<LevelFailed>();
            panel.bonusTxt = Label("FailedBonus", panel.transform);
            panel.headTxt = Label("FailedHeadShots", panel.transform);
            panel.scoreTxt = Label("FailedScore", panel.transform);
            panel.timeToComplete = 1;
            panel.gameObject.SetActive(false);
            return panel;
        }

        static LevelPause PausePanel(Transform c, WeaponInventory weapons)
        {
            LevelPause panel = Ui("LevelPausePanel", c, typeof(LevelPause)).GetComponent<LevelPause>();
            panel.offerName = Label("OfferName", panel.transform);
            panel.offerBullet = Label("OfferBullets", panel.transform);
            panel.offerIcon = Img("OfferIcon", panel.transform);
            panel.getOfferBtn = Btn("OfferButton", panel.transform, "Watch Video");
            panel._playerInventory = weapons;
            panel.senSlider = Ui("Sensitivity", panel.transform, typeof(Slider)).GetComponent<Slider>();
            // The slider's listener calls setSensitivity, so once the pause panel is shown, "slide
            // Sensitivity 0.5" reaches it.
            panel.senSlider.onValueChanged.AddListener(panel.setSensitivity);
            panel.senSliderTxt = Label("SensitivityText", panel.transform);
            panel.gameObject.SetActive(false);
            return panel;
        }

        /// <summary>
        /// A zombie target: body and head hit boxes, a finder sphere, two walk points and six states.
        /// </summary>
        static GameObject Zombie(string name, Transform parent, Vector3 at, GameObject ragdoll)
        {
            GameObject root = Obj(name, parent, typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource), typeof(MadZombie), typeof(ChangeSkin));
            root.transform.position = at;
            MadZombie zombie = root.GetComponent<MadZombie>();
            zombie.agent = root.GetComponent<NavMeshAgent>();
            zombie.AnimController = root.GetComponent<Animator>();
            zombie.soundFxManager = root.GetComponent<AudioSource>();
            // States and speeds pair by index: Idle 0, Walk 1, Run 3, and 0 for Attack, Hit and
            // Die.
            string[] states = { "Idle", "Walk", "Run", "Attack", "Hit", "Die" };
            float[] speeds = { 0, 1, 3, 0, 0, 0 };
            // Only the first three states loop. Walk uses an agentDistance of 0.5 and every other
            // state 1.5. Each state gets one clip named after the zombie and the state, such as
            // Zombie1Walk.
            zombie.totalStates = states.Select((state, i) => new Zombie.State
            {
                stateName = state,
                soundFx = new[] { Clip(name + state) },
                isLooped = i < 3,
                agentSpeed = speeds[i],
                agentAccel = 8,
                agentDistance = i == 1 ? 0.5f : 1.5f,
                totalAnims = new Vector2(0, 3)
            }).ToArray();
            // isRagdoll is true exactly when a ragdoll prefab was passed in.
            zombie.isRagdoll = ragdoll != null;
            zombie.deadRagdol = ragdoll;

            // The body box is centred 1 above the pivot and holds the DamagePlayer script with
            // damageToPlayer (5,10).
            GameObject body = Obj(name + "Body", root.transform, typeof(Collider), typeof(Damage), typeof(DamagePlayer));
            body.GetComponent<Collider>().center = new Vector3(0, 1, 0);
            body.GetComponent<DamagePlayer>().damageToPlayer = new Vector2(5, 10);
            zombie.Body = body.transform;
            // The head box sits 1.8 up with radius 0.25 and is the only one whose bodyPart is set
            // to "Head".
            GameObject head = Obj(name + "Head", root.transform, typeof(Collider), typeof(Damage));
            head.GetComponent<Collider>().center = new Vector3(0, 1.8f, 0);
            head.GetComponent<Collider>().radius = 0.25f;
            head.GetComponent<Damage>().bodyPart = "Head";
            // The finder is a trigger sphere of radius 6 around the zombie's pivot.
            Collider finder = Obj(name + "Finder", root.transform, typeof(Collider), typeof(PlayerFinder)).GetComponent<Collider>();
            finder.isTrigger = true;
            finder.radius = 6f;
            zombie.canWalk = true;
            // Point0 stays at the zombie's own origin and Point1 sits 3 units along local x, so an
            // unrotated Zombie1 at (0,0,10) walks between (0,0,10) and (3,0,10).
            zombie.walkPoints = Obj(name + "Path", root.transform);
            Obj(name + "Point0", zombie.walkPoints.transform);
            Obj(name + "Point1", zombie.walkPoints.transform).transform.localPosition = new Vector3(3, 0, 0);

            // The skin gets three meshes each for head, body and legs, named like Zombie1HeadMesh0
            // to Zombie1HeadMesh2.
            ChangeSkin skin = root.GetComponent<ChangeSkin>();
            skin.parentRef = zombie;
            skin.canChange = true;
            skin.Head = Meshes(name + "HeadMesh", root.transform);
            skin.Body = Meshes(name + "BodyMesh", root.transform);
            skin.Leg = Meshes(name + "LegMesh", root.transform);
            return root;
        }

        static SkinnedMeshRenderer[] Meshes(string prefix, Transform parent)
        {
            return Enumerable.Range(0, 3).Select(i => Obj(prefix + i, parent, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>()).ToArray();
        }

        /// <summary>
        /// A terrorist that walks two waypoints, holds them when alerted and dies as a dead body.
        /// </summary>
        static void Terrorist(Transform level)
        {
            GameObject root = Obj("Terrorist", level, typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource), typeof(TerroristAI));
            // The terrorist starts on its first waypoint; the second is 4 units further along z.
            root.transform.position = new Vector3(-6, 0, 12);
            TerroristAI ai = root.GetComponent<TerroristAI>();
            ai.agent = root.GetComponent<NavMeshAgent>();
            ai.animator = root.GetComponent<Animator>();
            ai.model = Obj("TerroristModel", root.transform);
            ai.muzzle = Obj("TerroristMuzzle", root.transform);
            ai.muzzle.transform.localPosition = new Vector3(0, 1.6f, 0);
            ai.wayPoints = Obj("TerroristPath", level).transform;
            // Waypoints are placed by world position, and the path sits under the level rather
            // than under the terrorist, so they stay put as it walks.
            Obj("TerroristPoint0", ai.wayPoints).transform.position = new Vector3(-6, 0, 12);
            Obj("TerroristPoint1", ai.wayPoints).transform.position = new Vector3(-6, 0, 16);
            ai.FireSound = Clip("TerroristFire");
            ai.AlertDialogues = new[] { Clip("TerroristAlert") };
            ai._StartBehave = TerroristAI.StartBehave.WALKER;
            ai._AlertBehave = TerroristAI.AlertBehave.WAYPOINTS;
            ai.RagdollDeaTh = true;
            // The dead body is built at the scene root with its own audio source and bone, then
            // marked as a prefab.
            GameObject dead = Obj("TerroristDeadBody", null, typeof(AudioSource), typeof(TerroristDead));
            dead.GetComponent<TerroristDead>().DeadSounds = new[] { Clip("TerroristDeath") };
            Obj("TerroristDeadBone", dead.transform, typeof(Rigidbody));
            Host.MakePrefab(dead);
            ai.DeadBody = dead;
            // The hit box is centred 1 up with radius 0.4.
            Collider hitBox = Obj("TerroristHitBox", root.transform, typeof(Collider), typeof(Damage)).GetComponent<Collider>();
            hitBox.center = new Vector3(0, 1, 0);
            hitBox.radius = 0.4f;
        }

        static GameObject Trigger(string name, Transform parent, Vector3 at, float radius, Type script)
        {
            // The position is set after parenting, so the given point is the trigger's world
            // position whatever its parent's position.
            GameObject go = Obj(name, parent, typeof(Collider), script);
            go.transform.position = at;
            go.GetComponent<Collider>().isTrigger = true;
            go.GetComponent<Collider>().radius = radius;
            return go;
        }

        static GameObject Obj(string name, Transform parent, params Type[] components)
        {
            // This GameObject constructor adds the components in the given order.
            GameObject go = new GameObject(name, components);
            if (parent != null)
            {
                // SetParent with worldPositionStays false keeps the local position at zero, so a
                // new child starts at its parent's origin.
                go.transform.SetParent(parent, false);
            }
            return go;
        }

        static GameObject Ui(string name, Transform parent, params Type[] components)
        {
            // The RectTransform is listed first, so it is in place before any UI component in the
            // list is added.
            return Obj(name, parent, new[] { typeof(RectTransform) }.Concat(components).ToArray());
        }

        static Text Label(string name, Transform parent, string text = "")
        {
            Text label = Ui(name, parent, typeof(Text)).GetComponent<Text>();
            // Labels default to empty text.
            label.text = text;
            return label;
        }

        static Image Img(string name, Transform parent)
        {
            return Ui(name, parent, typeof(Image)).GetComponent<Image>();
        }

        /// <summary>
        /// A button whose first child is its label.
        /// </summary>
        static Button Btn(string name, Transform parent, string label)
        {
            // The label child is named after the button plus Label, so Accept gets AcceptLabel
            // reading OK.
            GameObject go = Ui(name, parent, typeof(Image), typeof(Button));
            Label(name + "Label", go.transform, label);
            return go.GetComponent<Button>();
        }

        /// <summary>
        /// Blank art: a prefab with one part in place of a model.
        /// </summary>
        static GameObject Placeholder(string name)
        {
            // The part is the model's only child.
            GameObject model = Obj(name, null);
            Obj(name + "Part", model.transform);
            Host.MakePrefab(model);
            return model;
        }

        static AudioClip Clip(string name)
        {
            // A clip that holds only a name; Zombie gives each state its own name, such as
            // Zombie4Die.
            return new AudioClip { name = name };
        }
    }
}
