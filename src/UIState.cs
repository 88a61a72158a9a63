/// <summary>
/// Main menu states for MainSceneUI.SetUIState; UI buttons may pass the member name.
/// </summary>
public enum UIState {
    Prepare,
    Play,
    DayAward,
    SkinShop,
    Lottery,
    Setting,
    Task,
    SkinScene
}
