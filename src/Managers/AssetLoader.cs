using UnityEngine;

namespace CoreScript.Managers {
    /// <summary>
    /// Keeps the season whose data is in use: the saved one at start, and the one SetData
    /// switches to, which is saved.
    /// </summary>
    public class AssetLoader : MonoBehaviour {
        static AssetLoader instance;

        public static AssetLoader Instance {
            get {
                if (instance == null) instance = FindObjectOfType<AssetLoader>();
                return instance;
            }
        }

        public int seasonIndex;

        /// <summary>
        /// True while the season in use is the saved one, so its data is ready.
        /// </summary>
        public bool GoToNextStep => seasonIndex == PlayerPrefsManager.GetSeason();

        void Awake() {
            seasonIndex = PlayerPrefsManager.GetSeason();
        }

        public void SetData(int season) {
            seasonIndex = season;
            PlayerPrefsManager.SetSeason(season);
        }
    }
}
