/// <summary>
/// Game state kept across scenes. level and score hold one entry per level button: level[i] is 0
/// while level i+1 is locked, else the stars taken there plus one; score[i] is its best score. Level 1
/// starts unlocked.
/// </summary>
public class GameManager
{
    public static string levelToLoad;
    public static int currentLevel;
    public static bool isPlaying;
    public static int GameScore;
    public static int[] level = new int[31];
    public static int[] score = new int[31];

    static GameManager()
    {
        level[0] = 1;
    }
}
