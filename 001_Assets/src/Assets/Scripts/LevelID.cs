/// <summary>
/// What a scene's VideoManager plays when it starts.
/// </summary>
public enum LevelID
{
    SplashScreen,
    MainMenu,
    TaskScreen,
    ControlMainStory
}
