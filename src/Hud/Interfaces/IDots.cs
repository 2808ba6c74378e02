namespace CoreScript.Hud.Interfaces
{
    /// <summary>
    /// The page dots of a pager: IndexNow is the page shown.
    /// </summary>
    public interface IDots
    {
        int IndexNow { get; set; }
        void DotsActivation(bool status);
    }
}
