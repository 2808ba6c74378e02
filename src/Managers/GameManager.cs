using UnityEngine;
using UnityEngine.Events;

namespace CoreScript.Managers {
    /// <summary>
    /// Holds the HUD and the managers that every scene reaches through GameManager.Instance.
    /// </summary>
    public class GameManager : MonoBehaviour {
        static GameManager instance;

        public static GameManager Instance {
            get {
                // Found by search on first access and then cached, as MiniGameHudController does.
                if (instance == null) instance = FindObjectOfType<GameManager>();
                return instance;
            }
        }

        public Hud.GameHud gameHud;
        public SceneController sceneController;
        public Inventory inventory;

        /// <summary>
        /// Raised just before a scene loads.
        /// </summary>
        public UnityAction goNextScene;
    }
}
