namespace CoreScript.MissionAndItems.Missions
{
    public enum CharacterClothes
    {
        Default,
        Casual
    }
}
