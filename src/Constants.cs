/// <summary>
/// The state that the menus, the level selection and the round share.
/// </summary>
public class Constants
{
    public static bool isGamePause;
    public static bool isGameOver;
    public static bool isParkingComplete;

    public static int selectedLevel;
    public static int scenetoload;

    // 1: the time ran out, 2: the car lost its health.
    public static int gameOverReason;

    // 1 is full health.
    public static float PlayerHealth = 1;

    // Seconds left in the round.
    public static float GameStartTime;

    // Seconds allowed in each of the fifteen levels.
    public static float[] timePerLevel = { 60, 60, 60, 75, 75, 75, 90, 90, 90, 105, 105, 105, 120, 120, 120 };

    public static int[] starsPerLevel = new int[15];
}
