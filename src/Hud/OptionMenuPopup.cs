/*
 * Runs a two-choice story popup whose content comes from OptionPopupManager's shared data. Update
 * copies the question in while the game status is OptionPopupMode. Yes and No each play the
 * choice's audio, record its next-scene details, mark its mission done, set and remember its
 * camera status, and hide the popup. They may also remove listed inventory items. After the
 * audio's length, they load the chosen scene with that choice's delay.
 */
using System.Collections;
using CoreScript.GameCamera;
using UnityEngine;
using UnityEngine.UI;
using CoreScript.Managers;
using CoreScript.MissionAndItems.Missions;

namespace CoreScript.Hud
{
    public class OptionMenuPopup    :   MonoBehaviour
    {
        private Missions missionsSource;
        private const string MissionPath = "Mission/MissionItems";

        private int doneMissionIndex;

        #region Widget

        [SerializeField] private Text questionText;
        [SerializeField] private Button yesButton;
        [SerializeField] private Button noButton;
        [SerializeField] private GameObject canvas;

        #endregion

        private CameraStatus cameraStatus;

        private void Awake()
        {
            missionsSource = Resources.Load<Missions>(MissionPath);
        }

        private void Start()
        {
            yesButton.onClick.AddListener(YesButton);
            noButton.onClick.AddListener(NoButton);
        }

        private void Update()
        {
            if (GameStatusData.Instance.StatusOfGame == GameStatus.OptionPopupMode)
            {
                // The text is filled only while it is shorter than three characters, so it is set
                // once rather than every frame. A question shorter than three characters is
                // reassigned every frame.
                if (questionText.text.Length < 3)
                {
                    questionText.text = OptionPopupManager.Instance.optionPopupData.questionText;
                }
            }
        }

        private void YesButton()
        {
            SoundManagerData.Instance.PlayCharacterBg(OptionPopupManager.Instance.optionPopupData.yesAudioData);

            // Called with the choice's own fields as they are stored in the popup data.
            OptionPopupManager.Instance.optionPopupData.yesChoice.SetNextSceneInformation
            (
                OptionPopupManager.Instance.optionPopupData.yesChoice.nextScene,
                OptionPopupManager.Instance.optionPopupData.yesChoice.comicName,
                OptionPopupManager.Instance.optionPopupData.yesChoice.sceneToLoadAfterComic,
                OptionPopupManager.Instance.optionPopupData.yesChoice.posToLoad
            );
            // The enum value indexes the mission list directly, so missionHasDone must fall within
            // missionsSource.mission.
            missionsSource.mission[(int) OptionPopupManager.Instance.optionPopupData.yesChoice.missionHasDone]
                .infoForMission.missionIsDone = true;

            OptionPopupManager.Instance.optionPopupData.cameraStatusForYesChoice.SetStatusForNextScene();
            // Stored in a field because the goNextScene handler takes no arguments.
            cameraStatus = OptionPopupManager.Instance.optionPopupData.cameraStatusForYesChoice;

            // Applies the camera status again when the next scene loads; the handler then removes
            // itself.
            GameManager.Instance.goNextScene += SetCameraForNextScene;

            canvas.SetActive(false);
            
            if (OptionPopupManager.Instance.optionPopupData.removeItemOnClickForYes)
            {
                // When the flag is set, itemNamesForYes must not be null. Each listed item is
                // removed in order.
                for (int i = 0; i < OptionPopupManager.Instance.optionPopupData.itemNamesForYes.Length; i++)
                {
                    GameManager.Instance.inventory.RemoveItem(OptionPopupManager.Instance.optionPopupData.itemNamesForYes[i]);
                }
            }

            // The coroutine waits for the character audio before loading, so the popup's choice
            // can finish playing.
            StartCoroutine(GoNextScene(true));
        }

        private void NoButton()
        {
            SoundManagerData.Instance.PlayCharacterBg
                (OptionPopupManager.Instance.optionPopupData.noAudioData);

            OptionPopupManager.Instance.optionPopupData.noChoice.SetNextSceneInformation
            (
                OptionPopupManager.Instance.optionPopupData.noChoice.nextScene,
                OptionPopupManager.Instance.optionPopupData.noChoice.comicName,
                OptionPopupManager.Instance.optionPopupData.noChoice.sceneToLoadAfterComic,
                OptionPopupManager.Instance.optionPopupData.noChoice.posToLoad
            );

            missionsSource.mission[(int) OptionPopupManager.Instance.optionPopupData.noChoice.missionHasDone]
                .infoForMission.missionIsDone = true;

            OptionPopupManager.Instance.optionPopupData.cameraStatusForNoChoice.SetStatusForNextScene();
            cameraStatus = OptionPopupManager.Instance.optionPopupData.cameraStatusForNoChoice;

            // As with Yes, this handler removes itself when goNextScene is raised.
            GameManager.Instance.goNextScene += SetCameraForNextScene;
            
            canvas.SetActive(false);

            if (OptionPopupManager.Instance.optionPopupData.removeItemOnClickForNo)
            {
                for (int i = 0; i < OptionPopupManager.Instance.optionPopupData.itemNamesForNo.Length; i++)
                {
                    GameManager.Instance.inventory.RemoveItem(OptionPopupManager.Instance.optionPopupData.itemNamesForNo[i]);
                }
            }

            StartCoroutine(GoNextScene(false));
        }

        private IEnumerator GoNextScene(bool yesChoice)
        {
            // Waits for the length that GetCharacterBgTime reports, which covers the clip the
            // click started.
            yield return Yielding.Get(SoundManagerData.Instance.GetCharacterBgTime());

            if (yesChoice)
            {
                // The second argument is the choice's own load delay, passed on to the scene
                // controller.
                GameManager.Instance.sceneController.LoadNextScene
                ((int) OptionPopupManager.Instance.optionPopupData.yesChoice.nextScene,
                    OptionPopupManager.Instance.optionPopupData.yesChoiceDelayTimeToLoad);
            }
            else
            {
                GameManager.Instance.sceneController.LoadNextScene
                ((int) OptionPopupManager.Instance.optionPopupData.noChoice.nextScene,
                    OptionPopupManager.Instance.optionPopupData.noChoiceDelayTimeToLoad);
            }
        }

        private void SetCameraForNextScene()
        {
            // Unsubscribes first, so the handler runs for one scene change only.
            GameManager.Instance.goNextScene -= SetCameraForNextScene;
            cameraStatus.SetStatusForNextScene();
        }
    }
}
