using System;
using CoreScript.Managers;
using CoreScript.MissionAndItems.Missions;

namespace CoreScript.Scene
{
    /// <summary>
    /// Where a story choice leads: the scene loaded next, the comic shown there, the scene and
    /// character position that follow the comic, and the mission the choice completes.
    /// </summary>
    [Serializable]
    public class SceneToLoad
    {
        public ScenesList nextScene;
        public int comicName;
        public ScenesList sceneToLoadAfterComic;
        public int posToLoad;
        public MissionName missionHasDone;

        /// <summary>
        /// Saves what the next scene reads when it loads; nextScene itself is loaded by the caller.
        /// </summary>
        public void SetNextSceneInformation(ScenesList nextScene, int comicName, ScenesList sceneToLoadAfterComic, int posToLoad)
        {
            PlayerPrefsManager.SetNextComic(comicName);
            PlayerPrefsManager.SetNextScene((int) sceneToLoadAfterComic);
            PlayerPrefsManager.SetCharacterPos(posToLoad);
        }
    }
}
