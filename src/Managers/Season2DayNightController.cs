/*
 * Shows or hides one target object according to which listed season-2 missions are done. It loads
 * the mission asset from Resources in Awake, applies the saved completion state at Start and
 * listens to the asset's refresh event while enabled. isActive is read by the same index as
 * s2ListOfMission, so it must be at least as long.
 */
using CoreScript.MissionAndItems;
using static CoreScript.MissionAndItems.Season2Missions;
using UnityEngine;
using CoreScript.Scene;

namespace CoreScript.Managers {
    public class Season2DayNightController : MonoBehaviour {
        public Season season;
        private Season2Missions missionsSource;
        [SerializeField] string missionPath = "Mission/S2MissionItems";
        [SerializeField] GameObject gameObject;
        public S2MissionName[] s2ListOfMission;
        [SerializeField] bool[] isActive;
        bool actionCalled;

        void Awake() {
            missionsSource = Resources.Load<Season2Missions>(missionPath);
        }

        void OnEnable() {
            // Subscribed in OnEnable and removed in OnDisable, so it reacts whenever enabled.
            missionsSource.refresh += SetActivationOnClick;
        }

        void Start() {
            SetActivationOnStart();
        }

        void OnDisable() {
            missionsSource.refresh -= SetActivationOnClick;
        }

        /// <summary>
        /// Each done mission applies its flag in list order, so the last done one wins. For
        /// example, with isActive set to true then false and both missions done, the object ends
        /// hidden.
        /// </summary>
        void SetActivationOnStart() {
            for (int i = 0; i < s2ListOfMission.Length; i++) {
                if (missionsSource.s2Mission[(int) s2ListOfMission[i]].infoForMission.missionIsDone)
                    gameObject.SetActive(isActive[i]);
            }
        }

        void SetActivationOnClick(S2MissionName missionName) {
            // Reacts to the first refresh that applies a listed mission; later mission completions
            // are ignored until the component is loaded again.
            if (!actionCalled) {
                for (int i = 0; i < s2ListOfMission.Length; i++) {
                    if (s2ListOfMission[i] == missionName &&
                        missionsSource.s2Mission[(int) s2ListOfMission[i]].infoForMission.missionIsDone) {
                        gameObject.SetActive(isActive[i]);
                        actionCalled = true;
                    }
                }
            }
        }
    }
}
