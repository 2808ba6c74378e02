/*
 * Runs the main menu's tap-to-start intro and sends player details to the server once. Start hooks
 * up the full-screen touch button and sets the FirstIntro animator flag when the game status is
 * MainMenu. The first tap triggers ShowButtons and hides the touch button. On the first Update,
 * SendInformationToServer calls the game center's SetDetail only when that controller is active,
 * the player is registered and the details are not yet stored as sent.
 */
using CoreScript.Managers;
using ZalsaZa.Network.Script.Authentication;
using UnityEngine;
using UnityEngine.UI;

namespace CoreScript.Hud
{
    public class MainMenu : MonoBehaviour
    {
        private static readonly int ShowButtons = Animator.StringToHash("ShowButtons");
        private static readonly int FirstIntro = Animator.StringToHash("FirstIntro");
        [SerializeField] private Button touchScreen;
        [SerializeField] private Animator buttonsIntroAnimator;
        bool firstIntroDone;
        [SerializeField] private GameCenterController gameCenterController;
        private bool informationSent;
        private int paidCount;
        private void Start()
        {
            touchScreen.onClick.AddListener(Touch);
            if (GameStatusData.Instance.StatusOfGame == GameStatus.MainMenu)
            {
                buttonsIntroAnimator.SetBool(FirstIntro, true);
            }
        }

        private void Touch()
        {
            if (!firstIntroDone)
            {
                buttonsIntroAnimator.SetTrigger(ShowButtons);
                touchScreen.gameObject.SetActive(false);
                firstIntroDone = true;
            }
        }

        private void Update()
        {
            if(informationSent) return;
            SendInformationToServer();
            // Set after the first attempt whatever its outcome, so the server check runs on the
            // first frame only.
            informationSent = true;
        }

        private void SendInformationToServer()
        {
            if (gameCenterController.isActiveAndEnabled && PlayerPrefsManager.GetRegisterStatus())
            {
                if (!PlayerPrefsManager.GetInformationOnServer())
                {
                    gameCenterController.SetDetail();
                }
            }

            paidCount = PlayerPrefs.GetInt("totalPaymentCount");
        }
    }
}
