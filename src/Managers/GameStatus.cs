namespace CoreScript.Managers {
    /// <summary>
    /// Screens pair with a status list by position, not by these values.
    /// </summary>
    public enum GameStatus {
        MainMenu,
        MiniGameMenu,
        MiniGame,
        LoosPopup,
        OptionPopupMode,
        SeasonMenu,
        SettingPopup,
        InAppPurchase,
        RegisterPopup
    }
}
