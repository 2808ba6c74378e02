using UnityEngine;

namespace CoreScript.Managers {
    /// <summary>
    /// Singleton asset that holds the game status and carries each change to its listener, the HUD.
    /// </summary>
    [CreateAssetMenu(fileName = "GameStatusData", menuName = "Data/Manager/GameStatusData")]
    public class GameStatusData : ScriptableObject {
        static GameStatusData instance;
        const string GameStatusDataPath = "Manager/GameStatusData";

        public static GameStatusData Instance {
            get {
                if (!instance) instance = Resources.Load<GameStatusData>(GameStatusDataPath);
                if (!instance) instance = CreateInstance<GameStatusData>();
                return instance;
            }
        }

        public GameStatus StatusOfGame { get; set; }

        public delegate void ResponseGameStatus(GameStatus status, int index = 0);

        public ResponseGameStatus responseGameStatus;
    }
}
