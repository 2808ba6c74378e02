using UnityEngine;
using UnityEngine.Events;

namespace CoreScript.Hud
{
    /// <summary>
    /// Shared asset: lastMenuStatus(true) makes the next screen replace the last one, false opens
    /// it over the last one.
    /// </summary>
    [CreateAssetMenu(fileName = "ChangeSceneData", menuName = "Data/Scene/ChangeSceneData")]
    public class ChangeSceneData    :   ScriptableObject
    {
        public UnityAction<bool> lastMenuStatus;
    }
}
