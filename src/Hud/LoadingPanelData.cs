/*
 * Holds one event, carrying a show flag and a scene index, that Loading subscribes to for its
 * canvas.
 */
using UnityEngine;
using UnityEngine.Events;

namespace CoreScript.Hud
{
    [CreateAssetMenu(fileName = "LoadingPanelData", menuName = "Data/HUD/LoadingPanelData")]
    public class LoadingPanelData   :   ScriptableObject {
        public UnityAction<bool, int> setLoadingPage; 
    }
}
