namespace CoreScript.MissionAndItems.Missions
{
    public enum NameItem
    {
        Key,
        Ticket,
        Book
    }
}
