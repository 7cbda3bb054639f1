/// <summary>
/// Game-wide constants. The bundle id is a placeholder.
/// </summary>
public static class Constants
{
    public const string GAME_BUNDLE_ID = "com.example.cargo.driving";
}
