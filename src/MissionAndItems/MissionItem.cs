using System;

namespace CoreScript.MissionAndItems
{
    /// <summary>
    /// One mission in a season's mission list.
    /// </summary>
    [Serializable]
    public class MissionItem
    {
        public MissionInfo infoForMission;
    }

    [Serializable]
    public class MissionInfo
    {
        public bool missionIsDone;
    }
}
