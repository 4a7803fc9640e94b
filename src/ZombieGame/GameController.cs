using UnityEngine;
using UnityEngine.UI;
using Greyman;

namespace ZombieGame
{
    /// <summary>
    /// Per-scene hub for target count, score, headshots and end-of-level panels. Unlike
    /// InAppManager it does not persist across scenes.
    /// </summary>
    public class GameController : MonoBehaviour
    {

        protected static GameController _instance = null;

        public GameObject canvasObj;

        public WeaponSelection _weaponSelection;


        /// <summary>
        /// The idicator manager.
        /// </summary>
        public OffScreenIndicator idicatorManager;
        /// <summary>
        /// The total target text.
        /// </summary>
        public Text totalTargetTxt;
        /// <summary>
        /// The current target text.
        /// </summary>
        public Text currentTargetTxt;
        /// <summary>
        /// The fill bar.
        /// </summary>
        public Image fillBar;
        /// <summary>
        /// The current level number.
        /// </summary>
        public int currentLevelNumber;
        /// <summary>
        /// The current total target.
        /// </summary>
        public int currentTotalTarget;
        /// <summary>
        /// The targetcompleted.
        /// </summary>
        public int targetcompleted;
        /// <summary>
        /// The head shots score.
        /// </summary>
        public int headShots;
        /// <summary>
        /// The score values.
        /// </summary>
        public int scorePoints;

        /// <summary>
        /// The current level data.
        /// </summary>
        public LevelData currentLevelData;

        /// <summary>
        /// The level completed panel.
        /// </summary>
        public LevelComplete levelCompletedPanel;
        /// <summary>
        /// The level failed panel.
        /// </summary>
        public LevelFailed levelFailedPanel;
        /// <summary>
        /// The level pause panel.
        /// </summary>
        public LevelPause levelPausePanel;

        /// <summary>
        /// The score prefab.
        /// </summary>
        public GameObject scorePrefab;
        /// <summary>
        /// The score prefab parent.
        /// </summary>
        public GameObject scorePrefabParent;

        public PlayerDataInventory _playerData;

        /// <summary>
        /// Lazily found in the scene. It may return null before any GameController is enabled.
        /// </summary>
        public static GameController Instance
        {
            get
            {
                if (_instance == null)
                {
                    // This is where the magic happens.
                    //  FindObjectOfType(...) returns the first GameController object in the scene.
                    _instance = FindObjectOfType(typeof(GameController)) as GameController;
                }

                return _instance;
            }
        }
        void OnEnable()
        {
            // Initialize this instance
            if (_instance == null)
            {
                // A second GameController does not replace the first and is not destroyed.
                _instance = this;
            }

            // Resets all counters each time the object is enabled. LevelManager.Awake then sets
            // the level through setCurrentLevelData.
            currentLevelNumber = currentTotalTarget = targetcompleted = headShots = scorePoints =  0;

            // Initial the sensitivity

            if (!PlayerPrefs.HasKey("sensitivityValue"))
            {
                // Default mouse or touch sensitivity of 0.5. LevelPause reads and writes the same
                // key.
                PlayerPrefs.SetFloat("sensitivityValue", 0.5f);
            }

            // Indicator set
            if (FindObjectOfType<OffScreenIndicator>())
            {
                idicatorManager = FindObjectOfType<OffScreenIndicator>();
            }
			
			// Weapon selection initial
            if (FindObjectOfType<WeaponSelection>())
            {
                _weaponSelection = FindObjectOfType<WeaponSelection>();
            }

            // Reports each level's stored score in turn. This needs GPGSHandler.Instance to exist,
            // because it is not null-checked here, unlike in updateTarget.
            for (int i = 0; i < _playerData.totalLevels.Length; i++)
            {
                // Store the score point to variable
                GPGSHandler.Instance.setTotalScore(_playerData.totalLevels[i].scorePoints);
            }
        }

        void Start()
        {
            if (DialogueManagerManual.DialogueManager.Instance)
            {
                // Hands the scene's canvas to the persistent dialog manager so its boxes draw in
                // this scene.
                DialogueManagerManual.DialogueManager.Instance.setCanvasParent(canvasObj);
            }
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        /// <param name="transform">Transform.</param>
        /// <param name="id">Identifier.</param>
        /// <param name="name">Name.</param>
        public void setIndicator(Transform transform, int id, string name = "")
        {
            // Throws if no OffScreenIndicator was found in OnEnable.
            idicatorManager.AddIndicator(transform, id, name);
        }

        /// <summary>
        /// Removes the indicator.
        /// </summary>
        /// <param name="transform">Transform.</param>
        public void removeIndicator(Transform transform)
        {
            idicatorManager.RemoveIndicator(transform);
        }

        /// <summary>
        /// Sets the current level data.
        /// </summary>
        /// <param name="lData">L data.</param>
        public void setCurrentLevelData(LevelData lData, int levelNumber)
        {
            currentLevelData = lData;
            // Comes from LevelManager as the child count of the level prefab, so each child is one
            // target.
            currentTotalTarget = currentLevelData.totalTarget;
            targetcompleted = 0;

            currentLevelNumber = levelNumber;

            if (lData.isSpecialGun)
            {
                // Requires _weaponSelection to have been found in OnEnable.
                _weaponSelection.SwitchWeapon(lData.weaponId);
            }

            if (lData.isGrenades)
            {
                _weaponSelection.setGrenade(lData.grenades);
            }

            currentTargetTxt.text = targetcompleted.ToString();
            totalTargetTxt.text = currentTotalTarget.ToString();
            // With totalTarget 0 this is 0/0, which gives NaN.
            fillBar.fillAmount = (targetcompleted * 1f)/ (currentTotalTarget * 1f);
        }

        /// <summary>
        /// Shows the score.
        /// </summary>
        /// <param name="score">Score.</param>
        public void showScore(int score)
        {
            var _shotScore = Instantiate(scorePrefab, scorePrefabParent.transform, false);
            _shotScore.GetComponent<Text>().text = "+" + score.ToString();

            // Random horizontal offset of 0 to 150 UI units, so overlapping popups spread out.
            var randValue = new Vector2(Random.Range(0f, 150f), 0);
            _shotScore.GetComponent<RectTransform>().anchoredPosition = randValue;

            // The newest popup is drawn behind the older ones.
            _shotScore.transform.SetAsFirstSibling();

            // The score is added only when it is shown. Score that is not shown is not counted.
            scorePoints += score;
        }

        /// <summary>
        /// Shots the info.
        /// </summary>
        /// <param name="bodyPart">Body part.</param>
        public void shotInfo(string bodyPart)
        {
            if (bodyPart.Equals("Head"))
            {
                headShots++;
            }
        }

        /// <summary>
        /// Updates the target.
        /// </summary>
        public void updateTarget()
        {
            targetcompleted++;

            // Uses >= so extra kills after the goal still reach this branch, and the panel and
            // save run again each time.
            if (targetcompleted >= currentTotalTarget)
            {
                // Game Won
                levelCompletedPanel.gameObject.SetActive(true);
                levelCompletedPanel.setData(currentLevelData.levelReward, headShots, scorePoints);

                // Store the score based on each level
                _playerData.totalLevels[currentLevelNumber].scorePoints = scorePoints;

                // PlayerPrefs keys are per level, for example "ScorePoints_3". A later attempt
                // overwrites the earlier one, even with a lower score.
                PlayerPrefs.SetInt("ScorePoints_" + currentLevelNumber.ToString(), scorePoints);

                _playerData.totalLevels[currentLevelNumber].headShots = headShots;

                PlayerPrefs.SetInt("HeadShots_" + currentLevelNumber.ToString(), headShots);

                _weaponSelection.enableAim(false);

                // Unlocks based on the selected level, not currentLevelNumber. The two differ when
                // LevelManager.testLevel is set.
                _playerData.unlockLevel(_playerData.getSelectedLevel());

                if (GPGSHandler.Instance)
                {
                    GPGSHandler.Instance.addScorePoints(scorePoints);
                }

            }

            currentTargetTxt.text = targetcompleted.ToString();
            totalTargetTxt.text = currentTotalTarget.ToString();
            // For example, with 3 of 10 targets the bar is 0.3 full.
            fillBar.fillAmount = (targetcompleted * 1f) / (currentTotalTarget * 1f);

        }

        public void LevelFailed()
        {
            levelFailedPanel.gameObject.SetActive(true);
            // A failed run also saves its score, overwriting any earlier completed score for this
            // level.
            levelFailedPanel.setData(currentLevelData.levelReward, headShots, scorePoints);

            PlayerPrefs.SetInt("ScorePoints_" + currentLevelNumber.ToString(), scorePoints);
            PlayerPrefs.SetInt("HeadShots_" + currentLevelNumber.ToString(), headShots);

            if (GPGSHandler.Instance)
            {
                GPGSHandler.Instance.addScorePoints(scorePoints);
            }

            _weaponSelection.enableAim(false);

        }

        /// <summary>
        /// Levels the pause.
        /// </summary> 
        public void LevelPause()
        {
            levelPausePanel.gameObject.SetActive(true);
        }
    }
}
