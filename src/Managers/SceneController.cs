using System.Collections;
using CoreScript.Hud;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CoreScript.Managers {
    /// <summary>
    /// Loads scenes behind the loading page.
    /// </summary>
    public class SceneController : MonoBehaviour {
        LoadingPanelData loadingPanelData;
        const string LoadingPanelPath = "HUD/LoadingPanelData";

        void Awake() {
            loadingPanelData = Resources.Load<LoadingPanelData>(LoadingPanelPath);
        }

        /// <summary>
        /// Shows the loading page, waits the delay in seconds, raises goNextScene, loads the scene
        /// and hides the page.
        /// </summary>
        public void LoadNextScene(int sceneIndex, float delay = 0) {
            StartCoroutine(LoadScene(sceneIndex, delay));
        }

        IEnumerator LoadScene(int sceneIndex, float delay) {
            loadingPanelData.setLoadingPage?.Invoke(true, sceneIndex);
            yield return Yielding.Get(delay);
            GameManager.Instance.goNextScene?.Invoke();
            SceneManager.LoadScene(sceneIndex);
            loadingPanelData.setLoadingPage?.Invoke(false, sceneIndex);
        }
    }
}
