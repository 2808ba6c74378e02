namespace CoreScript.Scene
{
    public enum Season
    {
        Season1,
        Season2
    }
}
