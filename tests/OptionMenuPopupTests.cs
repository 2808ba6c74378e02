/*
 * Drives the option popup end to end. The constructor builds a game manager, a question text, two
 * buttons and a canvas. Data gives the yes and no answers different settings, so each assertion
 * shows which answer took effect. The theory shows the question once the game enters popup mode,
 * presses one button and checks what is saved and removed at once. It then steps time to see the
 * scene load only after the voice line and its delay. A separate fact checks that Reset returns
 * every public field to its default.
 */
using System;
using CoreScript.GameCamera;
using CoreScript.Hud;
using CoreScript.Managers;
using CoreScript.MissionAndItems.Missions;
using CoreScript.Scene;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace CoreScript.Tests
{
    public class OptionMenuPopupTests : SceneTest
    {
        private readonly GameManager gameManager;
        private readonly Text question;
        private readonly Button yesButton;
        private readonly Button noButton;
        private readonly GameObject canvas;

        public OptionMenuPopupTests()
        {
            gameManager = MainMenuScene.AddGameManager(new GameStatus[0], new GameObject[0]);
            question = Add<Text>("Question");
            yesButton = Add<Button>("Yes");
            noButton = Add<Button>("No");
            canvas = new GameObject("Canvas");
        }

        private static AudioData Voice(float length)
        {
            var voice = ScriptableObject.CreateInstance<AudioData>();
            // The clip length sets part of the wait before loading: with 1.5 s here and a 0.5 s
            // delay, the answer's scene is expected at 2.0 s.
            voice.clip = new AudioClip { length = length };
            return voice;
        }

        private static OptionPopupData Data() => new OptionPopupData
        {
            questionText = "Take the bus?",
            yesChoice = new SceneToLoad
            {
                nextScene = ScenesList.Comic, comicName = 2, sceneToLoadAfterComic = ScenesList.Level1, posToLoad = 3,
                missionHasDone = MissionName.Mission02
            },
            cameraStatusForYesChoice = new CameraStatus { zoomStatus = true, firstZoom = 5f },
            yesAudioData = Voice(1.5f),
            yesChoiceDelayTimeToLoad = 0.5f,
            removeItemOnClickForYes = true,
            itemNamesForYes = new[] { NameItem.Key },
            noChoice = new SceneToLoad
            {
                nextScene = ScenesList.Level2, comicName = 4, sceneToLoadAfterComic = ScenesList.Level2, posToLoad = 1,
                missionHasDone = MissionName.Mission03
            },
            cameraStatusForNoChoice = new CameraStatus { positionStatus = true, firstZoom = 6f },
            noAudioData = Voice(1.5f),
            noChoiceDelayTimeToLoad = 0.5f,
            itemNamesForNo = new[] { NameItem.Book }
        };

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AnAnswerSavesItsChoiceAndLoadsItsSceneAfterTheVoiceLine(bool yes)
        {
            gameManager.inventory.items.AddRange(new[] { NameItem.Key, NameItem.Ticket, NameItem.Book });
            var data = OptionPopupManager.Instance.optionPopupData = Data();
            var (choice, camera, voice) = yes
                ? (data.yesChoice, data.cameraStatusForYesChoice, data.yesAudioData)
                : (data.noChoice, data.cameraStatusForNoChoice, data.noAudioData);
            Add<OptionMenuPopup>("OptionMenuPopup", ("questionText", question), ("yesButton", yesButton), ("noButton", noButton), ("canvas", canvas));
            Host.Step();
            // Before the status switches to popup mode the question stays empty, so showing it is
            // tied to that status and not to the popup starting.
            Assert.Equal("", question.text);
            GameStatusData.Instance.StatusOfGame = GameStatus.OptionPopupMode;
            Host.Step();
            Assert.Equal("Take the bus?", question.text);

            Host.Press(yes ? yesButton : noButton);
            Assert.Equal(voice.clip, UnityEngine.Object.FindObjectOfType<AudioSource>().clip);
            Assert.Equal((choice.comicName, (int) choice.sceneToLoadAfterComic, choice.posToLoad),
                (PlayerPrefsManager.GetNextComic(), PlayerPrefsManager.GetNextScene(), PlayerPrefsManager.GetCharacterPos()));
            Assert.True(Resources.Load<Missions>("Mission/MissionItems").mission[(int) choice.missionHasDone].infoForMission.missionIsDone);
            Assert.Equal((camera.zoomStatus, camera.positionStatus), (PlayerPrefsManager.GetZoomStatus(), PlayerPrefsManager.GetCameraPosStatus()));
            // Only the yes answer removes its listed item, since removeItemOnClickForYes is set
            // and no such flag is set for no; Ticket is listed by neither answer and stays in both
            // cases.
            Assert.Equal(yes ? new[] { NameItem.Ticket, NameItem.Book } : new[] { NameItem.Key, NameItem.Ticket, NameItem.Book }, gameManager.inventory.items);
            Assert.False(canvas.activeSelf);

            // Cleared as a scene in between may do: the load applies the camera status again.
            PlayerPrefsManager.ClearZoomCameraCash();
            // Ceil(1.9 × 60) + 1 frames stay short of the 2.0 s wait, so lastLoadedScene still
            // holds -1; the next 0.2 s carries past it.
            Run(1.9f);
            Assert.Equal(-1, SceneManager.lastLoadedScene);
            Run(0.2f);
            Assert.Equal((int) choice.nextScene, SceneManager.lastLoadedScene);
            // The zoom keys were cleared before the load, yet the first zoom is back at the
            // answer's 5 or 6, so the load itself re-applies the chosen camera status.
            Assert.Equal(camera.firstZoom, PlayerPrefsManager.GetFirstCameraZoom());

            // A later scene change no longer applies this answer's camera status.
            PlayerPrefsManager.ClearZoomCameraCash();
            gameManager.sceneController.LoadNextScene((int) ScenesList.MainMenu);
            Run(0.1f);
            Assert.Equal(0, SceneManager.lastLoadedScene);
            // The first zoom reads the 3.5 default after this load, so the answer's camera status
            // is applied once and not kept for later loads.
            Assert.Equal(3.5f, PlayerPrefsManager.GetFirstCameraZoom());
        }

        [Fact]
        public void ResetClearsEveryField()
        {
            var data = Data();
            data.Reset();
            // Value-type fields are compared with a fresh default such as 0 or false, and
            // reference fields with null, so a field that Reset misses fails here.
            foreach (var field in typeof(OptionPopupData).GetFields())
                Assert.Equal(field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null, field.GetValue(data));
        }
    }
}
