// Plays Unity's part for the main-menu scene: makes the objects that the scene holds and sets
// their fields as the scene's data does. Awake runs as each is added; Start on the first frame.
using System.Collections.Generic;
using System.Linq;
using CoreScript.Hud;
using CoreScript.Managers;
using CoreScript.Scene;
using UnityEngine;
using UnityEngine.UI;
using ZalsaZa.Network.Script.Authentication;

namespace Example
{
    public class MainMenuScene
    {
        /// <summary>
        /// Statuses and screens pair by index: screens[i] is the screen for Statuses[i], and the
        /// tests find a screen with Array.IndexOf(Statuses, status). Reordering this list moves
        /// which screen each status opens.
        /// </summary>
        public static readonly GameStatus[] Statuses =
        {
            GameStatus.MainMenu, GameStatus.SeasonMenu, GameStatus.MiniGameMenu,
            GameStatus.SettingPopup, GameStatus.InAppPurchase, GameStatus.RegisterPopup
        };

        /// <summary>touch, play, minigame, setting, bill and register.</summary>
        public readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
        /// <summary>
        /// One screen per status, named after it and kept in the same order as Statuses.
        /// </summary>
        public readonly GameObject[] screens = Statuses.Select(status => new GameObject(status.ToString())).ToArray();
        public readonly GameObject[] seasonPages = { new GameObject("Season1"), new GameObject("Season2") };
        public readonly Animator introAnimator = new GameObject("ButtonsIntro").AddComponent<Animator>();
        public readonly GameObject loadingCanvas = new GameObject("LoadingCanvas");
        public readonly GameObject bikeAnimation = new GameObject("Bike");
        public readonly GameObject otherAnimation = new GameObject("CharacterAnimation");
        public readonly AudioData buttonFx = ScriptableObject.CreateInstance<AudioData>();
        public readonly GameManager gameManager;

        public MainMenuScene()
        {
            // The HUD and managers are added before the menu objects, so they already exist when
            // those objects' Awake runs.
            gameManager = AddGameManager(Statuses, screens);

            // The loading page starts hidden; a scene load is what shows it.
            loadingCanvas.SetActive(false);
            Host.Add<Loading>(new GameObject("Loading"), ("canvas", loadingCanvas), ("scenesList", new[] { ScenesList.Level1 }),
                ("bikeUiAnimation", bikeAnimation), ("mahdiyarUiAnimation", otherAnimation));

            // Only the first season page shows at the start; the second is turned on later for an
            // ended season.
            seasonPages[1].SetActive(false);
            var seasonPager = Host.Add<ContentInteraction>(new GameObject("SeasonPager"), ("seasonPages", seasonPages));

            buttonFx.clip = new AudioClip { name = "Click", length = 0.2f };
            Host.Add<MainMenu>(new GameObject("MainMenu"), ("touchScreen", MakeButton("touch")), ("buttonsIntroAnimator", introAnimator),
                ("gameCenterController", new GameObject("GameCenter").AddComponent<GameCenterController>()));
            Host.Add<MainMenuController>(new GameObject("MainMenuController"), ("contentInteraction", seasonPager),
                ("changeSceneData", Resources.Load<ChangeSceneData>("Scene/ChangeSceneData")),
                ("playButton", MakeButton("play")), ("miniGameButton", MakeButton("minigame")), ("settingButton", MakeButton("setting")),
                ("billButton", MakeButton("bill")), ("registerButton", MakeButton("register")), ("buttonFx", buttonFx));
        }

        /// <summary>
        /// The HUD, with its fade screen, and the managers that every scene holds.
        /// </summary>
        public static GameManager AddGameManager(GameStatus[] statuses, GameObject[] screens)
        {
            var fade = new GameObject("Fade");
            var fadeScreen = Host.Add<FadeScreen>(fade, ("animator", fade.AddComponent<Animator>()));
            var hud = Host.Add<GameHud>(new GameObject("Hud"), ("fadeScreen", fadeScreen), ("statuses", statuses), ("screens", screens));
            var managers = new GameObject("GameManager");
            return Host.Add<GameManager>(managers, ("gameHud", hud),
                ("sceneController", managers.AddComponent<SceneController>()), ("inventory", managers.AddComponent<Inventory>()));
        }

        /// <summary>
        /// Records each button under its name so tests can press it by that name; a repeated name
        /// replaces the earlier entry.
        /// </summary>
        private Button MakeButton(string name) => buttons[name] = AddAnimatedButton(name);

        /// <summary>A button whose press state carries a ButtonAnimationControl.</summary>
        public static Button AddAnimatedButton(string name)
        {
            var gameObject = new GameObject(name);
            // The press only counts as ended when the animator's state ends and
            // ButtonAnimationControl gets OnStateExit, which happens on the next frame step.
            gameObject.AddComponent<Animator>().AddBehaviour<ButtonAnimationControl>();
            return gameObject.AddComponent<Button>();
        }
    }
}
