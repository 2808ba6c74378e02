// Stand-in for the game server's sign-in client, which is not rebuilt here: SetDetail sends
// nothing and only logs that it was called.
using UnityEngine;

namespace ZalsaZa.Network.Script.Authentication
{
    public class GameCenterController : MonoBehaviour
    {
        public void SetDetail() => Debug.Log("GameCenterController.SetDetail: nothing is sent (stand-in)");
    }
}
