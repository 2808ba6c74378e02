/*
 * Describes one two-choice popup: the question and, for each of yes and no, the scene to load, the
 * camera status, the audio, the load delay and the items to remove. OptionMenuPopup reads it
 * through OptionPopupManager.
 */
using UnityEngine;
using CoreScript.Scene;

namespace CoreScript.Hud
{
    [System.Serializable]
    public class OptionPopupData
    {
        public string questionText;

        public SceneToLoad yesChoice;
        public GameCamera.CameraStatus cameraStatusForYesChoice;
        
        [Space] public Managers.AudioData yesAudioData;
        public float yesChoiceDelayTimeToLoad;
        
        public bool removeItemOnClickForYes = false;
        public CoreScript.MissionAndItems.Missions.NameItem[] itemNamesForYes;

        [Space(16)]
        public SceneToLoad noChoice;
        public GameCamera.CameraStatus cameraStatusForNoChoice;
        
        [Space] public Managers.AudioData noAudioData;
        public float noChoiceDelayTimeToLoad;
        
        public bool removeItemOnClickForNo = false;
        public CoreScript.MissionAndItems.Missions.NameItem[] itemNamesForNo;

        /// <summary>
        /// Clears every field back to null, zero or false. Until new data is assigned, the choice,
        /// camera and audio fields are null.
        /// </summary>
        public void Reset()
        {
            questionText = null;
            yesChoice = null;
            cameraStatusForYesChoice = null;
            yesAudioData = null;
            yesChoiceDelayTimeToLoad = 0;
            removeItemOnClickForYes = false;
            itemNamesForYes = null;
            noChoice = null;
            cameraStatusForNoChoice = null;
            noAudioData = null;
            noChoiceDelayTimeToLoad = 0;
            removeItemOnClickForNo = false;
            itemNamesForNo = null;
        }
    }
}
