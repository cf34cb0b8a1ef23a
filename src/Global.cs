/// <summary>
/// State shared across scenes: the game-over flag and count, and the interstitial ad cycle that
/// dethrest drives through AdManager.
/// </summary>
public static class Global
{
    public static int gameOverCount;
    public static bool isGameOver;
    public static bool isInterstitialLoaded;
    public static bool isInterstitialReqSent;
}
