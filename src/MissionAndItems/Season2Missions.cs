using UnityEngine;
using UnityEngine.Events;

namespace CoreScript.MissionAndItems
{
    /// <summary>
    /// Season two's missions, s2Mission indexed by S2MissionName; refresh is raised with a mission
    /// whose state changed.
    /// </summary>
    [CreateAssetMenu(fileName = "S2MissionItems", menuName = "Data/Mission/S2MissionItems")]
    public class Season2Missions    :   ScriptableObject
    {
        /// <summary>
        /// Named apart from MissionName, since both share one mini-game status key prefix.
        /// </summary>
        public enum S2MissionName
        {
            S2Mission01,
            S2Mission02,
            S2Mission03
        }

        public MissionItem[] s2Mission;
        public UnityAction<S2MissionName> refresh;
    }
}
