using CoreScript.Managers;
using UnityEngine;

namespace CoreScript.Hud
{
    /// <summary>
    /// Sits on a button's press state: once armed, it raises the game status when the state ends.
    /// </summary>
    public class ButtonAnimationControl     :   StateMachineBehaviour
    {
        private bool armed;
        private GameStatus gameStatus;

        public void GetAnimationStatus(bool status, GameStatus statusOfGame)
        {
            armed = status;
            gameStatus = statusOfGame;
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!armed) return;
            armed = false;
            GameStatusData.Instance.responseGameStatus(gameStatus);
        }
    }
}
