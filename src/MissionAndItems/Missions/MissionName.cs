namespace CoreScript.MissionAndItems.Missions
{
    public enum MissionName
    {
        Mission01,
        Mission02,
        Mission03,
        Mission04
    }
}
