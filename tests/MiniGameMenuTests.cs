/*
 * Runs a MiniGameMenu over three items, two from season one and one from season two, with left,
 * right and back buttons, three page dots and button and lock sounds. It checks locking, paging,
 * hidden navigation, selection and going back. The GameManager and AssetLoader are created first
 * because the back test reads the manager's fade screen and the selection test reads
 * AssetLoader.Instance. Each item's lock comes from the saved status of its own season's mission,
 * so tests save those before StartMenu. Pages are 800 units apart, which makes slide positions
 * easy to check.
 */
using System.Linq;
using CoreScript.Hud;
using CoreScript.Managers;
using CoreScript.MissionAndItems.Missions;
using CoreScript.Scene;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static CoreScript.MissionAndItems.Season2Missions;

namespace CoreScript.Tests
{
    public class MiniGameMenuTests : SceneTest
    {
        private static readonly int Lock = Animator.StringToHash("Lock");
        private readonly GameManager gameManager;
        private readonly Transform content;
        private readonly Button left, right, back;
        private readonly Image[] dots;
        /// <summary>
        /// The lit dot sprite; dots are compared with it by reference to find the current page.
        /// </summary>
        private readonly Sprite dotOn = new Sprite();
        private readonly AudioData buttonFx, lockFx;
        private MiniGameContent[] items;
        private GameObject[] lockIcons;

        public MiniGameMenuTests()
        {
            // Empty status and screen arrays; the back test uses its fade screen.
            gameManager = MainMenuScene.AddGameManager(new GameStatus[0], new GameObject[0]);
            content = new GameObject("Content").transform;
            left = Add<Button>("Left");
            right = Add<Button>("Right");
            back = MainMenuScene.AddAnimatedButton("Back");
            dots = new[] { Add<Image>("Dot1"), Add<Image>("Dot2"), Add<Image>("Dot3") };
            (buttonFx, lockFx) = (ScriptableObject.CreateInstance<AudioData>(), ScriptableObject.CreateInstance<AudioData>());
            (buttonFx.clip, lockFx.clip) = (new AudioClip(), new AudioClip());
            Add<AssetLoader>("AssetLoader");
            Add<MiniGameController>("MiniGameController");
        }

        /// <summary>Items: season one (Mission01), season two (S2Mission01), season one (Mission02).</summary>
        private MiniGameMenu StartMenu(bool hideButtons = false, int dotsIndex = 0)
        {
            lockIcons = new[] { new GameObject("Lock1"), new GameObject("Lock2"), new GameObject("Lock3") };
            items = new[] { (Season.Season1, 0), (Season.Season2, 0), (Season.Season1, 1) }.Select((item, index) =>
            {
                var itemObject = new GameObject("Item");
                // One number is cast to both mission enums and season picks which applies: item 1
                // unlocks with S2Mission01, items 0 and 2 with Mission01 and Mission02.
                return Host.Add<MiniGameContent>(itemObject, ("season", item.Item1), ("missionToUnlockMiniGame", (MissionName) item.Item2),
                    ("s2MissionToUnlockMiniGame", (S2MissionName) item.Item2), ("lockIcon", lockIcons[index]),
                    ("lockAnimator", itemObject.AddComponent<Animator>()), ("lockAudioData", lockFx));
            }).ToArray();
            var menuObject = new GameObject("MiniGameMenu");
            // With dotsIndex 2 the menu still opens on the first page with Left hidden, and one
            // Right press lights the second dot.
            Host.Add<Dots>(menuObject, ("dots", dots), ("onSprite", dotOn), ("offSprite", new Sprite())).IndexNow = dotsIndex;
            var menu = Host.Add<MiniGameMenu>(menuObject, ("content", content), ("miniGameContents", items), ("halfHeightContent", 50f),
                ("halfHeightItem", 50f), ("distanceX", 800f), ("leftButton", left), ("rightButton", right), ("backButton", back),
                ("buttonFx", buttonFx), ("hideButtons", hideButtons), ("missionNameToHide", MissionName.Mission04));
            Host.Step();
            return menu;
        }

        /// <summary>
        /// Clips played so far on the first AudioSource found, or none when no source exists.
        /// </summary>
        private static AudioClip[] Played() => UnityEngine.Object.FindObjectOfType<AudioSource>()?.played.ToArray() ?? new AudioClip[0];

        [Fact]
        public void AnItemIsLockedUntilItsSeasonsMissionIsSavedAndATapOnALockedOneShakesIt()
        {
            PlayerPrefsManager.SetMiniGameStatus(MissionName.Mission01, true);
            PlayerPrefsManager.SetMiniGameStatus(S2MissionName.S2Mission01, true);
            StartMenu();
            Assert.Equal(new[] { GameStatus.MiniGameMenu }, statuses);
            // Mission01 and S2Mission01 are saved, so only the third item, waiting on Mission02,
            // is locked and shows its icon.
            Assert.Equal(new[] { false, false, true }, items.Select(item => item.isLocked));
            Assert.Equal(new[] { false, false, true }, lockIcons.Select(icon => icon.activeSelf));

            // A tap on an unlocked item does nothing; on a locked one it fires Lock and plays the
            // lock sound once.
            items[0].LockAnimation();
            items[2].LockAnimation();
            Assert.Empty(items[0].GetComponent<Animator>().triggers);
            Assert.Equal(new[] { Lock }, items[2].GetComponent<Animator>().triggers);
            Assert.Equal(new[] { lockFx.clip }, Played());
        }

        [Fact]
        public void RightAndLeftMoveThePageSlideTheContentAndHideAtTheEnds()
        {
            StartMenu(dotsIndex: 2);
            Run(3f);
            // The first page sits at x 100; Right moves the content by distanceX, so page two is
            // at 100 - 800 = -700.
            Assert.Equal(100f, content.localPosition.x);
            Assert.Equal((false, true), (left.gameObject.activeSelf, right.gameObject.activeSelf));
            Host.Press(right);
            Run(3f);
            Assert.Equal(-700f, content.localPosition.x);
            Assert.Equal(new[] { false, true, false }, dots.Select(dot => dot.sprite == dotOn));
            // The third page is the last, so Right hides and Left shows.
            Host.Press(right);
            Host.Step();
            Assert.Equal((true, false), (left.gameObject.activeSelf, right.gameObject.activeSelf));
            Host.Press(left);
            // Left returns to page two at -700; the three presses played the button sound three
            // times.
            Run(3f);
            Assert.Equal(-700f, content.localPosition.x);
            Assert.Equal(3, Played().Count(clip => clip == buttonFx.clip));
        }

        [Fact]
        public void HiddenNavigationAndDotsShowOnceTheUnlockMissionIsDone()
        {
            StartMenu(hideButtons: true);
            // With hideButtons the arrows and dots stay hidden until Mission04, the
            // missionNameToHide, is saved; a frame later Right shows and Left stays hidden on the
            // first page.
            Assert.Equal((false, false, false), (left.gameObject.activeSelf, right.gameObject.activeSelf, dots[0].gameObject.activeSelf));
            PlayerPrefsManager.SetMiniGameStatus(MissionName.Mission04, true);
            Host.Step();
            Assert.Equal((false, true), (left.gameObject.activeSelf, right.gameObject.activeSelf));
        }

        [Fact]
        public void ChoosingAnUnlockedItemOfTheOtherSeasonSwitchesSeasonThenLoadsItsScene()
        {
            PlayerPrefsManager.SetMiniGameStatus(S2MissionName.S2Mission01, true);
            PlayerPrefsManager.SetZoomStatus(true);
            PlayerPrefsManager.SetCameraPosStatus(true);
            var menu = StartMenu();
            // Two Right presses reach the third item, whose season-one mission is not saved, so
            // selecting scene 9 loads nothing and leaves the menu flag clear.
            Host.Press(right);
            Host.Press(right);
            menu.SelectMiniGame(9);
            Run(0.5f);
            Assert.Equal((-1, false), (SceneManager.lastLoadedScene, PlayerPrefsManager.GetEnterFromMiniGameMenu()));

            Host.Press(left);
            // The season-two item is unlocked: the asset loader's season index and the saved
            // season become 1 at once, the next frame sets the menu flag and clears zoom and
            // camera-position flags, and the frame after loads scene 7.
            menu.SelectMiniGame(7);
            Assert.Equal((1, 1), (AssetLoader.Instance.seasonIndex, PlayerPrefsManager.GetSeason()));
            Host.Step();
            Assert.Equal((true, false, false), (PlayerPrefsManager.GetEnterFromMiniGameMenu(), PlayerPrefsManager.GetZoomStatus(), PlayerPrefsManager.GetCameraPosStatus()));
            Host.Step();
            Assert.Equal(7, SceneManager.lastLoadedScene);
        }

        [Fact]
        public void BackFadesReturnsToTheMainMenuAndClearsTheMenuFlag()
        {
            PlayerPrefsManager.SetEnterFromMiniGameMenu(true);
            StartMenu();
            // Back starts the fade and clears the flag immediately; the MainMenu status and scene
            // load follow on the next frame.
            Host.Press(back);
            Assert.NotEmpty(gameManager.gameHud.fadeScreen.GetComponent<Animator>().triggers);
            Assert.False(PlayerPrefsManager.GetEnterFromMiniGameMenu());
            Host.Step();
            Assert.Equal(new[] { GameStatus.MiniGameMenu, GameStatus.MainMenu }, statuses);
            Assert.Equal((int) ScenesList.MainMenu, SceneManager.lastLoadedScene);
        }
    }
}
