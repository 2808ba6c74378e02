/*
 * On start, sets the shared game status to the mini-game menu.
 */
using CoreScript.Managers;
using UnityEngine;

namespace CoreScript.Hud
{
    public class MiniGameController     :   MonoBehaviour
    {
        private void Start()
        {
            GameStatusData.Instance.responseGameStatus(GameStatus.MiniGameMenu);
        }
    }
}
