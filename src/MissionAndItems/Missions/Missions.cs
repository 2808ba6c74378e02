using UnityEngine;

namespace CoreScript.MissionAndItems.Missions
{
    /// <summary>
    /// Season one's missions, indexed by MissionName.
    /// </summary>
    [CreateAssetMenu(fileName = "MissionItems", menuName = "Data/Mission/MissionItems")]
    public class Missions   :   ScriptableObject
    {
        public MissionItem[] mission;
    }
}
