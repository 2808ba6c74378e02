namespace CoreScript.Scene
{
    /// <summary>
    /// The build's scenes by build index.
    /// </summary>
    public enum ScenesList
    {
        MainMenu,
        MiniGameMenu,
        Comic,
        Level1,
        Level2
    }
}
