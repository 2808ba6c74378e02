/*
 * Drives the mini-game carousel and launches the chosen game. Start loads the data assets, gets
 * the IDots component that holds the current index, and targets item 0. LateUpdate then slides the
 * content toward that target. The arrows move the index within the tile array, Back returns to the
 * main menu, and SelectMiniGame switches the loaded season if needed, waits for AssetLoader,
 * clears the camera caches and loads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreScript.Hud.Interfaces;
using System.Collections;
using CoreScript.Managers;
using CoreScript.MissionAndItems.Missions;
using CoreScript.Scene;

namespace CoreScript.Hud
{
    public class MiniGameMenu   :   MonoBehaviour
    {
        #region Variables
        
        [SerializeField] private Transform content;
        [SerializeField] private MiniGameContent[] miniGameContents;
        /// <summary>
        /// True while the content is still sliding toward targetX.
        /// </summary>
        bool move;
        Vector2 targetX;
        [SerializeField] private float halfHeightContent;
        [SerializeField]  private float halfHeightItem;
        [SerializeField] private float distanceX;
        [SerializeField] private float speed = 5f;
        [SerializeField] private Button leftButton;
        [SerializeField] private Button rightButton;
        [SerializeField] private Button backButton;

        [SerializeField] private GameObject[] lockIcon;
        [SerializeField] private AudioData buttonFx;

        private ChangeSceneData changeSceneData;
        private const string SceneDataPath = "Scene/ChangeSceneData";

        [SerializeField]
        private bool hideButtons;

        [SerializeField] private MissionName missionNameToHide;

        private IDots iDots;
        private Missions  missionsSource;
        private const string MissionPath = "Mission/MissionItems";
        private const float Delay = 0.5f;
        #endregion

        private void Start()
        {
            missionsSource = Resources.Load<Missions>(MissionPath);
            
            changeSceneData = Resources.Load<ChangeSceneData>(SceneDataPath);

            iDots = GetComponent<IDots>();
            move = true;
            // The index is reset to 0 first, so the first slide targets the item selected.
            iDots.IndexNow = 0;
            targetX = new Vector2(CalculateX(iDots.IndexNow), 0);
            
            leftButton.onClick.AddListener(LeftButton);
            rightButton.onClick.AddListener(RightButton);
            backButton.onClick.AddListener(BackButton);
        }

        private void LateUpdate()
        {
            ButtonShow();

            if (!move) return;
            var position = content.localPosition;
            // Eases by speed times deltaTime. At speed 5 and 60 fps, each frame covers about 8% of
            // the remaining gap, so the content never lands exactly and needs the snap below.
            position = Vector2.LerpUnclamped(position, targetX, speed * Time.deltaTime);
            content.localPosition = position;

            // Once the content is within 0.01 units, sliding stops and the content snaps to the
            // exact target.
            if (!(Vector2.Distance(position, targetX) < 0.01f)) return;
            move = false;
            content.localPosition = targetX;
        }

        private float CalculateX(int index)
        {
            // For example, distanceX 500, halfHeightContent 100, halfHeightItem 50 and index 2
            // give -1000 + 150 = -850. Each step right shifts the content by minus distanceX.
            return distanceX * -index + halfHeightContent + halfHeightItem;
        }
        

        private void ButtonShow()
        {
            // Once the mission in missionNameToHide is done, the arrows follow the index whatever
            // hideButtons says. Before that, hideButtons hides both arrows and the dots.
            if (PlayerPrefsManager.GetMiniGameStatus(missionNameToHide))
            {
                leftButton.gameObject.SetActive(iDots.IndexNow >= 1);
                rightButton.gameObject.SetActive(iDots.IndexNow < miniGameContents.Length - 1);
                return;
            }
            if (hideButtons)
            {
                leftButton.gameObject.SetActive(false);
                rightButton.gameObject.SetActive(false);
                iDots.DotsActivation(false);
            }
            else
            {
                leftButton.gameObject.SetActive(iDots.IndexNow >= 1);
                rightButton.gameObject.SetActive(iDots.IndexNow < miniGameContents.Length - 1);
            }
        }

        private void RightButton()
        {
            SoundManagerData.Instance.PlayFx(buttonFx);
            // Keeps the index within 0 to length minus 1. The click sound plays even when the
            // click is ignored at an edge.
            if (iDots.IndexNow >= miniGameContents.Length - 1) return;
            iDots.IndexNow++;
            targetX = new Vector2(CalculateX(iDots.IndexNow), 0);
            move = true;
        }
        private void LeftButton()
        {
            SoundManagerData.Instance.PlayFx(buttonFx);
            if (iDots.IndexNow < 1) return;
            iDots.IndexNow--;
            targetX = new Vector2(CalculateX(iDots.IndexNow), 0);
            move = true;
        }

        private void BackButton()
        {
            SoundManagerData.Instance.PlayFx(buttonFx);
            GameManager.Instance.gameHud.fadeScreen.FadeIn();
            backButton.GetComponent<Animator>().GetBehaviour<ButtonAnimationControl>().GetAnimationStatus(true, GameStatus.MainMenu);
            // The fade and the button animation start before the load call. The flag is then
            // cleared, so the game no longer records an entry from the mini-game menu.
            GameManager.Instance.sceneController.LoadNextScene((int) ScenesList.MainMenu);
            PlayerPrefsManager.SetEnterFromMiniGameMenu(false);
        }

        /// <summary>
        /// miniGameIndex is the scene to load. The lock and season checks use the tile at the
        /// current carousel index, not this argument.
        /// </summary>
        public void SelectMiniGame(int miniGameIndex)
        {
            if(miniGameContents[iDots.IndexNow].isLocked) return;
            
            SoundManagerData.Instance.PlayFx(buttonFx);
            // SetData runs only on a season change. The coroutine waits for GoToNextStep in either
            // case.
            if (miniGameContents[iDots.IndexNow].SeasonIndex != AssetLoader.Instance.seasonIndex)
            {
                AssetLoader.Instance.SetData(miniGameContents[iDots.IndexNow].SeasonIndex);
            }
            StartCoroutine(OpenMenuDelay(miniGameIndex));
        }

        private IEnumerator OpenMenuDelay(int miniGameIndex)
        {
            // Waits until AssetLoader reports GoToNextStep before saving the menu state and
            // loading the scene.
            yield return new WaitUntil(PredicateDataLoad);
            changeSceneData.lastMenuStatus(true);
            PlayerPrefsManager.ClearZoomCameraCash();
            PlayerPrefsManager.ClearPositionCameraCash();
            PlayerPrefsManager.SetEnterFromMiniGameMenu(true);
            GameManager.Instance.sceneController.LoadNextScene(miniGameIndex);
        }

        private bool PredicateDataLoad()
        {
            return AssetLoader.Instance.GoToNextStep;
        }
    }
}
