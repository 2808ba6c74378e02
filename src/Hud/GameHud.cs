using CoreScript.Managers;
using UnityEngine;

namespace CoreScript.Hud
{
    /// <summary>
    /// Listens for game status changes: keeps StatusOfGame and shows the screen that the scene
    /// gives each status, in place of the last one or over it, as ChangeSceneData last said.
    /// </summary>
    public class GameHud    :   MonoBehaviour
    {
        public FadeScreen fadeScreen;

        /// <summary>
        /// statuses[i] shows screens[i].
        /// </summary>
        [SerializeField] private GameStatus[] statuses;
        [SerializeField] private GameObject[] screens;

        private ChangeSceneData changeSceneData;
        private const string SceneDataPath = "Scene/ChangeSceneData";
        private bool replaceLastMenu = true;

        /// <summary>
        /// Subscriptions are made in Awake so statuses raised from Start methods reach the HUD.
        /// </summary>
        private void Awake()
        {
            changeSceneData = Resources.Load<ChangeSceneData>(SceneDataPath);
            changeSceneData.lastMenuStatus += LastMenuStatus;
            GameStatusData.Instance.responseGameStatus += ResponseGameStatus;
        }

        private void LastMenuStatus(bool replaceLast)
        {
            replaceLastMenu = replaceLast;
        }

        private void ResponseGameStatus(GameStatus status, int index)
        {
            GameStatusData.Instance.StatusOfGame = status;
            for (int i = 0; i < statuses.Length; i++)
            {
                if (statuses[i] == status) screens[i].SetActive(true);
                else if (replaceLastMenu) screens[i].SetActive(false);
            }
        }
    }
}
