using UnityEngine;

namespace CoreScript.Managers {
    /// <summary>
    /// One sound asset: the clip that SoundManagerData plays.
    /// </summary>
    [CreateAssetMenu(fileName = "AudioData", menuName = "Data/Manager/AudioData")]
    public class AudioData : ScriptableObject {
        public AudioClip clip;
    }
}
