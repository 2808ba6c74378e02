/*
 * Shows or hides a loading canvas when the shared LoadingPanelData asset raises its event, and
 * picks one of two animations. Start subscribes once. Each call shows the bike animation if the
 * given scene index matches any scenesList entry, and otherwise the mahdiyar one.
 */
using CoreScript.Scene;
using UnityEngine;

namespace CoreScript.Hud
{
    public class Loading : MonoBehaviour
    {
        public GameObject canvas;
        LoadingPanelData loadingPanelData;
        const string Path = "HUD/LoadingPanelData";

        public ScenesList[] scenesList;

        public GameObject bikeUiAnimation;
        public GameObject mahdiyarUiAnimation;

        private void Start()
        {
            loadingPanelData = Resources.Load<LoadingPanelData>(Path);
            loadingPanelData.setLoadingPage += SetActivate;
        }
        private void SetActivate(bool status, int index)
        {
            if (canvas == null)
                return;
            canvas.SetActive(status);

            

            bikeUiAnimation.SetActive(false);
            mahdiyarUiAnimation.SetActive(true);
            // Every entry is checked, but a match only sets the same two states again, so order
            // and duplicate entries do not change the result.
            for ( int i = scenesList.Length - 1; i >= 0; i--)
            {
                if (index == (int)scenesList[i])
                {
                    bikeUiAnimation.SetActive(true);
                    mahdiyarUiAnimation.SetActive(false);
                }
            }
            
        }
    }
}
