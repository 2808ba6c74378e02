/*
 * Wires the main-menu buttons and, when the scene starts, decides which menu state to report to
 * GameStatusData. Start registers the click handlers first, then CheckEndOfSeason reads saved
 * PlayerPrefs flags to pick the mini-game menu, a one-time season-menu detour or the main menu.
 * Each button handler plays the shared click sound, sets changeSceneData.lastMenuStatus and hands
 * a target GameStatus to the ButtonAnimationControl behaviour on that button's Animator.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace CoreScript.Managers {
    public class MainMenuController : MonoBehaviour {
        [SerializeField] Hud.ContentInteraction contentInteraction;
        [SerializeField] Hud.ChangeSceneData changeSceneData;

        [Space]

        [SerializeField] Button playButton;
        [SerializeField] Button miniGameButton;
        [SerializeField] Button settingButton;
        [SerializeField] Button billButton;
        [SerializeField] Button registerButton;

        [Space]

        [SerializeField] AudioData buttonFx;


        void Start() {
            AddListenerForButtons();
            CheckEndOfSeason();
        }

        /// <summary>
        /// The order of checks matters. The enter-from-mini-game flag is checked first and returns
        /// early, so the season checks never run in that case. When the season-one notification is
        /// set, the saved season-2 end flag picks the next-season index: false uses 1 and true uses
        /// 2. For example, if the notification is set, season 2 has not ended and index 1 has not
        /// been shown, GoRight runs once and index 1 is saved as shown, so the next start goes to
        /// the main menu.
        /// </summary>
        void CheckEndOfSeason() {
            if (PlayerPrefsManager.GetEnterFromMiniGameMenu()) {
                GameStatusData.Instance.responseGameStatus(GameStatus.MiniGameMenu, 0);
                return;
            }

            if (PlayerPrefsManager.GetEndOfSeasonOneNotification() && !PlayerPrefsManager.GetSeasonEndStatus(2)) {
                if (!PlayerPrefsManager.GetShowNextSeason(1)) {
                    // Looked up in the scene here, replacing the serialized reference, before
                    // GoRight uses it.
                    contentInteraction = FindObjectOfType<Hud.ContentInteraction>();
                    StartCoroutine(GoRight());
                    PlayerPrefsManager.SetShowNextSeason(1, true);
                } else {
                    GoMainMenu();
                }
            } else if (PlayerPrefsManager.GetEndOfSeasonOneNotification() && PlayerPrefsManager.GetSeasonEndStatus(2)) {
                if (!PlayerPrefsManager.GetShowNextSeason(2)) {
                    contentInteraction = FindObjectOfType<Hud.ContentInteraction>();
                    StartCoroutine(GoRight());
                    PlayerPrefsManager.SetShowNextSeason(2, true);
                } else {
                    GoMainMenu();
                }
            } else {
                GoMainMenu();
            }
        }

        void AddListenerForButtons() {
            playButton.onClick.AddListener(PlayButton_MainMenu);
            miniGameButton.onClick.AddListener(MiniGameButton_MainMenu);
            settingButton.onClick.AddListener(SettingButton_MainMenu);
            billButton.onClick.AddListener(BillButton_MainMenu);
            registerButton.onClick.AddListener(RegisterMenu);
        }

        /// <summary>
        /// Reports the season menu, waits one second, then calls RightButton on the looked-up
        /// ContentInteraction. Because the call comes after the wait, that object must still exist
        /// once the second has passed.
        /// </summary>
        IEnumerator GoRight() {
            changeSceneData.lastMenuStatus(true);
            GameStatusData.Instance.responseGameStatus(GameStatus.SeasonMenu, 0);

            yield return Yielding.Get(1f);

            contentInteraction.RightButton();
        }

        void GoMainMenu() {
            changeSceneData.lastMenuStatus(true);
            GameStatusData.Instance.responseGameStatus(GameStatus.MainMenu, 0);
        }

        void PlayButton_MainMenu() {
            SoundManagerData.Instance.PlayFx(buttonFx, 0);
            changeSceneData.lastMenuStatus(true);
            // The button's Animator needs a ButtonAnimationControl behaviour. Play is the only
            // handler that also fades the screen.
            playButton.GetComponent<Animator>()
                .GetBehaviour<Hud.ButtonAnimationControl>()
                .GetAnimationStatus(true, GameStatus.SeasonMenu);
            GameManager.Instance.gameHud.fadeScreen.FadeIn();
        }

        void MiniGameButton_MainMenu() {
            SoundManagerData.Instance.PlayFx(buttonFx, 0);
            changeSceneData.lastMenuStatus(true);
            miniGameButton.GetComponent<Animator>()
                .GetBehaviour<Hud.ButtonAnimationControl>()
                .GetAnimationStatus(true, GameStatus.MiniGameMenu);
        }

        void SettingButton_MainMenu() {
            SoundManagerData.Instance.PlayFx(buttonFx, 0);
            // Settings and register pass false here, and the other buttons pass true.
            changeSceneData.lastMenuStatus(false);
            settingButton.GetComponent<Animator>()
                .GetBehaviour<Hud.ButtonAnimationControl>()
                .GetAnimationStatus(true, GameStatus.SettingPopup);
        }

        void BillButton_MainMenu() {
            SoundManagerData.Instance.PlayFx(buttonFx, 0);
            changeSceneData.lastMenuStatus(true);
            billButton.GetComponent<Animator>()
                .GetBehaviour<Hud.ButtonAnimationControl>()
                .GetAnimationStatus(true, GameStatus.InAppPurchase);
        }

        void RegisterMenu() {
            SoundManagerData.Instance.PlayFx(buttonFx, 0);
            changeSceneData.lastMenuStatus(false);
            registerButton.GetComponent<Animator>()
                .GetBehaviour<Hud.ButtonAnimationControl>()
                .GetAnimationStatus(true, GameStatus.RegisterPopup);
        }
    }
}
