namespace CoreScript.Hud
{
    /// <summary>
    /// Tags a popup request, so each answer listener can tell which message it answers.
    /// </summary>
    public enum MessageType
    {
        None,
        Exit
    }
}
