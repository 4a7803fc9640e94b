using UnityEngine;
using UnityEngine.UI;

namespace ZombieGame
{
    /// <summary>
    /// Picks the level to play, copies its metadata from player data, activates its prefab and
    /// places the player.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        /// <summary>
        /// The level number.
        /// </summary>
        public int currentLevel;


        /// <summary>
        /// When set, the currentLevel value from the Inspector is used instead of the saved
        /// selection.
        /// </summary>
        public bool testLevel;

        /// <summary>
        /// The total levels.
        /// </summary>
        public LevelData[] totalLevels;

        public PlayerDataInventory _playerData;

        /// <summary>
        /// The players transform.
        /// </summary>
        public Transform playerTrans;


        void Awake()
        {
            if (!testLevel)
            {
                // Must be a valid index into totalLevels, or LoadLevel throws.
                currentLevel = _playerData.selectedLevel;
            }

            print("Started");

            // Set All the levels datas 
            setAllLevelMeta();

            // Runs in Awake, so GameController.Instance falls back to the scene search if
            // GameController's OnEnable has not run yet.
            GameController.Instance.setCurrentLevelData(getCurrentLevel(currentLevel), currentLevel);

        }

        private void setAllLevelMeta()
        {
            for (int i = 0; i < totalLevels.Length; i++)
            {
                if (_playerData != null)
                {
                    // Assumes _playerData.totalLevels is at least as long as totalLevels.
                    totalLevels[i].name = _playerData.totalLevels[i].name;
                    totalLevels[i].levelDescription = _playerData.totalLevels[i].description;
                    totalLevels[i].levelReward = _playerData.totalLevels[i].levelReward;
                    totalLevels[i].levelBonus = _playerData.totalLevels[i].levelBonus;
                    totalLevels[i].isSpecialGun = _playerData.totalLevels[i].hasSpecialGun;
                    totalLevels[i].weaponId = _playerData.totalLevels[i].weaponID;
                    totalLevels[i].isGrenades = _playerData.totalLevels[i].isGrenades;
                    totalLevels[i].grenades = _playerData.totalLevels[i].grenades;
                }
            }

            for (int i = 0; i < totalLevels.Length; i++)
            {
                // Deactivates every level's parent first, so that only the one loaded next is
                // active.
                totalLevels[i].levelPrefab.transform.parent.gameObject.SetActive(false);
            }

            //  Load Level
            LoadLevel(currentLevel);
        }

        /// <summary>
        /// Gets the current level.
        /// </summary>
        /// <returns>The current level.</returns>
        /// <param name="levelNumber">Level number.</param>
        private LevelData getCurrentLevel(int levelNumber)
        {
            // Returns a copy. For an out-of-range number it returns a blank LevelData with
            // totalTarget 0.
            var levelD = new LevelData();

            for (int i = 0; i < totalLevels.Length; i++)
            {
                if (i == levelNumber)
                {
                    levelD.name = totalLevels[i].name;
                    levelD.levelDescription = totalLevels[i].levelDescription;
                    levelD.levelReward = totalLevels[i].levelReward;
                    levelD.levelBonus = totalLevels[i].levelBonus;
                    levelD.isSpecialGun = totalLevels[i].isSpecialGun;
                    levelD.weaponId = totalLevels[i].weaponId;
                    levelD.levelPrefab = totalLevels[i].levelPrefab;
                    levelD.playerPos = totalLevels[i].playerPos;
                    levelD.isGrenades = totalLevels[i].isGrenades;
                    levelD.grenades = totalLevels[i].grenades;

                    // Update the total target of the level
                    levelD.totalTarget = totalLevels[i].levelPrefab.transform.childCount;

                }
            }

            return levelD;
        }

        private void LoadLevel(int levelNumber)
        {
            // The parent must be active as well as the prefab, since the step above turned all
            // parents off.
            totalLevels[levelNumber].levelPrefab.transform.parent.gameObject.SetActive(true);
            totalLevels[levelNumber].levelPrefab.SetActive(true);

            playerTrans.position = totalLevels[levelNumber].playerPos.transform.position;
            playerTrans.eulerAngles = totalLevels[levelNumber].playerPos.transform.eulerAngles;
        }
    }

    /// <summary>
    /// Level data.
    /// </summary>
    [System.Serializable]
    public class LevelData
    {
        /// <summary>
        /// The name of this level
        /// </summary>
        public string name;
        /// <summary>
        /// The level prefab.
        /// </summary>
        public GameObject levelPrefab;
        /// <summary>
        /// The player position.
        /// </summary>
        public GameObject playerPos;
        /// <summary>
        /// The is special gun required.
        /// </summary>
        public bool isSpecialGun;
        /// <summary>
        /// Is the grenades required
        /// </summary>
        public bool isGrenades;
        /// <summary>
        /// The weapon identifier.
        /// </summary>
        public int weaponId;
        /// <summary>
        /// The grenades.
        /// </summary>
        public int grenades;

        /// <summary>
        /// The total target to achieve.
        /// </summary>
        public int totalTarget;
        /// <summary>
        /// The level description.
        /// </summary>
        [TextArea(3, 5)]
        public string levelDescription = string.Empty;
        /// <summary>
        /// The level reward.
        /// </summary>
        public int levelReward = 120;

        /// <summary>
        /// The random level bouns reward
        /// </summary>
        public Vector2 levelBonus = new Vector2(20, 100);
    }
}
