/*
 * Drives a MainMenuScene through frames and timed runs to check what the main menu does on start
 * and on input. It covers the loading page around a delayed scene load, the intro animation and
 * touch gate, sending player details once, which screen opens first from saved flags, and what
 * each menu button opens. Tests set saved flags or the game status before StartScene, because the
 * scene reads them during its first frame. Results come from active states, the test animators'
 * bools and triggers, SceneManager.lastLoadedScene, captured console output and the statuses
 * sequence.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CoreScript.Managers;
using CoreScript.Scene;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace CoreScript.Tests
{
    public class MainMenuTests : SceneTest
    {
        /// <summary>
        /// Animator parameter hashes, compared with the hashed keys the intro animator records in
        /// its bools and triggers.
        /// </summary>
        private static readonly int FirstIntro = Animator.StringToHash("FirstIntro");
        private static readonly int ShowButtons = Animator.StringToHash("ShowButtons");

        /// <summary>
        /// Creates the scene and steps one frame so its start-up logic has run before any
        /// assertion.
        /// </summary>
        private static MainMenuScene StartScene()
        {
            var scene = new MainMenuScene();
            Host.Step();
            return scene;
        }

        [Fact]
        public void LoadNextSceneShowsTheLoadingPageThenLoadsAndHidesIt()
        {
            var scene = StartScene();
            var raised = 0;
            scene.gameManager.goNextScene += () => raised++;
            // A 1 s delay: the loading page shows at once, while the load and the goNextScene
            // event wait for the delay.
            scene.gameManager.sceneController.LoadNextScene((int) ScenesList.Level1, 1f);
            Assert.Equal((true, true, false), (scene.loadingCanvas.activeSelf, scene.bikeAnimation.activeSelf, scene.otherAnimation.activeSelf));
            Run(0.9f);
            // At 0.9 s nothing has loaded (-1); by 1.1 s the event has fired once, Level1 is
            // loaded and the page is hidden again.
            Assert.Equal((0, -1), (raised, SceneManager.lastLoadedScene));
            Run(0.2f);
            Assert.Equal((1, (int) ScenesList.Level1), (raised, SceneManager.lastLoadedScene));
            Assert.False(scene.loadingCanvas.activeSelf);

            // Level2 shows the other animation instead of the bike one, so the choice depends on
            // the target scene.
            scene.gameManager.sceneController.LoadNextScene((int) ScenesList.Level2);
            Assert.Equal((true, false, true), (scene.loadingCanvas.activeSelf, scene.bikeAnimation.activeSelf, scene.otherAnimation.activeSelf));
        }

        [Theory]
        [InlineData(GameStatus.MainMenu, true)]
        [InlineData(GameStatus.SettingPopup, false)]
        public void TheIntroStartsOnlyFromTheMainMenuAndTheFirstTouchShowsTheButtonsOnce(GameStatus status, bool intro)
        {
            // MainMenu sets the FirstIntro bool on start and SettingPopup does not.
            GameStatusData.Instance.StatusOfGame = status;
            var scene = StartScene();
            Assert.Equal(intro, scene.introAnimator.bools.ContainsKey(FirstIntro));

            var touch = scene.buttons["touch"];
            // The first press hides the touch button; re-enabling and pressing again must not add
            // a second ShowButtons trigger.
            Host.Press(touch);
            Assert.False(touch.gameObject.activeSelf);
            touch.gameObject.SetActive(true);
            Host.Press(touch);
            Assert.Equal(new[] { ShowButtons }, scene.introAnimator.triggers);
        }

        [Theory]
        [InlineData(true, false, 1)]
        [InlineData(true, true, 0)]
        [InlineData(false, false, 0)]
        public void DetailsAreSentOnceWhenRegisteredAndNotYetOnTheServer(bool registered, bool onServer, int sent)
        {
            PlayerPrefsManager.SetRegisterStatus(registered);
            PlayerPrefsManager.SetInformationOnServerStatus(onServer);
            // Console output is captured to count SetDetail lines; the finally block restores the
            // writer so a failing start does not leave later tests writing into this StringWriter.
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                StartScene();
                // Registered and not yet on the server sends once; the other cases send nothing.
                Host.Step(frames: 3);
            }
            finally
            {
                Console.SetOut(output);
            }
            Assert.Equal(sent, Regex.Matches(log.ToString(), "SetDetail").Count);
        }

        [Fact]
        public void AReturnFromTheMiniGameMenuOpensItFirst()
        {
            // Both flags are set and only MiniGameMenu is recorded, so the mini-game return wins
            // over the season screen.
            PlayerPrefsManager.SetEnterFromMiniGameMenu(true);
            PlayerPrefsManager.SetEndOfSeasonOneStatus(true);
            StartScene();
            Assert.Equal(new[] { GameStatus.MiniGameMenu }, statuses);
        }

        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 2)]
        public void AnEndedSeasonShowsTheNextSeasonOnceThenTheMainMenu(bool seasonTwoEnded, int shown)
        {
            PlayerPrefsManager.SetEndOfSeasonOneStatus(true);
            // shown is the season whose next-season flag must end up set: 1 if season two has not
            // ended, 2 if it has; 3 - shown names the other, e.g. shown 2 checks flag 2 true and
            // flag 1 false.
            PlayerPrefsManager.SetSeasonEndStatus(2, seasonTwoEnded);
            var scene = StartScene();
            Assert.Equal(new[] { GameStatus.SeasonMenu }, statuses);
            Assert.True(scene.screens[Array.IndexOf(MainMenuScene.Statuses, GameStatus.SeasonMenu)].activeSelf);
            Assert.Equal((true, false), (PlayerPrefsManager.GetShowNextSeason(shown), PlayerPrefsManager.GetShowNextSeason(3 - shown)));
            // The second season page is still hidden at 0.9 s and has replaced the first by 1.1 s.
            Run(0.9f);
            Assert.False(scene.seasonPages[1].activeSelf);
            Run(0.2f);
            Assert.Equal((false, true), (scene.seasonPages[0].activeSelf, scene.seasonPages[1].activeSelf));

            // After a restart the second start records MainMenu; statuses keeps the first run's
            // SeasonMenu across Restart.
            Restart();
            StartScene();
            Assert.Equal(new[] { GameStatus.SeasonMenu, GameStatus.MainMenu }, statuses);
        }

        [Theory]
        [InlineData("play", GameStatus.SeasonMenu, true)]
        [InlineData("minigame", GameStatus.MiniGameMenu, true)]
        [InlineData("setting", GameStatus.SettingPopup, false)]
        [InlineData("bill", GameStatus.InAppPurchase, true)]
        [InlineData("register", GameStatus.RegisterPopup, false)]
        public void AMenuButtonPlaysItsSoundAndOpensItsScreenWhenThePressEnds(string button, GameStatus status, bool inPlaceOfMenu)
        {
            var scene = StartScene();
            Assert.Equal(new[] { GameStatus.MainMenu }, statuses);
            Assert.True(scene.screens[0].activeSelf);

            // The sound plays on the press, but the status change waits one frame, so statuses
            // holds a single entry until Host.Step.
            Host.Press(scene.buttons[button]);
            Assert.Equal(new[] { scene.buttonFx.clip }, UnityEngine.Object.FindObjectOfType<AudioSource>().played);
            Assert.Single(statuses);
            Host.Step();
            Assert.Equal(new[] { GameStatus.MainMenu, status }, statuses);
            Assert.Equal(status, GameStatusData.Instance.StatusOfGame);
            Assert.True(scene.screens[Array.IndexOf(MainMenuScene.Statuses, status)].activeSelf);
            // inPlaceOfMenu says whether the new screen hides the main menu screen at index 0 or
            // opens over it.
            Assert.Equal(!inPlaceOfMenu, scene.screens[0].activeSelf);
            // Of these five buttons, only play starts the fade screen's animator.
            Assert.Equal(button == "play", scene.gameManager.gameHud.fadeScreen.GetComponent<Animator>().triggers.Any());
        }
    }
}
