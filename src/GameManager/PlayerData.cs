using System.Collections.Generic;
using UnityEngine;

namespace GameManager
{

    /// <summary>
    /// Asset holding progress and store data, created from the Assets menu under Game Manager.
    /// </summary>
    [CreateAssetMenu(fileName = "GameData", menuName = "Game Manager/Create data", order = 1)]
    public class PlayerData : ScriptableObject
    {
        /// <summary>
        /// Holds the selected level
        /// </summary>
        [SerializeField]
        public int selectedLevel;

        /// <summary>
        /// Holds the unlocked levels
        /// </summary>
        [SerializeField]
        public int unlockedLevel;

        /// <summary>
        /// The weapon store
        /// </summary>
        [SerializeField]
        public List<WeaponStore> weaponStore = new List<WeaponStore>();
    }
}
