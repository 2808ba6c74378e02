using System;
using CoreScript.Managers;

namespace CoreScript.GameCamera
{
    /// <summary>
    /// The camera zoom and position settings that a scene starts with.
    /// </summary>
    [Serializable]
    public class CameraStatus
    {
        public bool zoomStatus;
        public float firstZoom = 3.5f;
        public float targetZoom = 3.5f;
        public bool delayForZoom;
        public float zoomDelayTime;

        public bool positionStatus;
        public bool delayForPosition;
        public float positionDelayTime;

        /// <summary>
        /// Copies every field into PlayerPrefs for the next scene's camera to read. Nothing is read
        /// back here, so a field left out of this method never reaches that scene.
        /// </summary>
        public void SetStatusForNextScene()
        {
            PlayerPrefsManager.SetZoomStatus(zoomStatus);
            PlayerPrefsManager.SetFirstCameraZoom(firstZoom);
            PlayerPrefsManager.SetTargetCameraZoom(targetZoom);
            PlayerPrefsManager.SetDelayStatusForCameraZoom(delayForZoom);
            PlayerPrefsManager.SetTimeForZoom(zoomDelayTime);

            PlayerPrefsManager.SetCameraPosStatus(positionStatus);
            PlayerPrefsManager.SetDelayStatusForChangeCameraPos(delayForPosition);
            PlayerPrefsManager.SetTimeForChangeCameraPos(positionDelayTime);
        }
    }
}
