using UnityEngine;

namespace CoreScript.Managers {
    /// <summary>
    /// Singleton asset that plays every sound: effects as one-shots, and one character voice line
    /// at a time, whose length callers can wait for.
    /// </summary>
    [CreateAssetMenu(fileName = "SoundManagerData", menuName = "Data/Manager/SoundManagerData")]
    public class SoundManagerData : ScriptableObject {
        static SoundManagerData instance;
        const string SoundManagerPath = "Manager/SoundManagerData";
        AudioSource audioSource;

        public static SoundManagerData Instance {
            get {
                if (!instance) instance = Resources.Load<SoundManagerData>(SoundManagerPath);
                if (!instance) instance = CreateInstance<SoundManagerData>();
                return instance;
            }
        }

        /// <summary>
        /// Made on first use, and again once a scene change has destroyed it.
        /// </summary>
        AudioSource Source {
            get {
                if (!audioSource) audioSource = new GameObject("Sound").AddComponent<AudioSource>();
                return audioSource;
            }
        }

        /// <summary>
        /// The index is the channel callers name; every effect plays on the one source.
        /// </summary>
        public void PlayFx(AudioData audioData, int index = 0) {
            Source.PlayOneShot(audioData.clip);
        }

        public void PlayCharacterBg(AudioData audioData) {
            Source.clip = audioData.clip;
            Source.Play();
        }

        /// <summary>
        /// Length in seconds of the voice line played last, 0 before any.
        /// </summary>
        public float GetCharacterBgTime() {
            return Source.clip ? Source.clip.length : 0;
        }
    }
}
