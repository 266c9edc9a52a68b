using UnityEngine;

/// <summary>
/// The level's manager, on the object named "LevelManager": starts the race, shows the score and the
/// pause, no-gas and end menus, and records the finished level in GameManager.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static bool gameStarted;
    public static int score;
    public bool levelFinished;
    public carMotor car;
    public EasyFontTextMesh ScoreText;
    public GameObject PauseMenu;
    public GameObject NoMoreGazMenu;
    public GameObject EndMenu;

    void Start()
    {
        score = 0;
        updateScore();
        GameManager.isPlaying = true;
        gameStarted = true;
    }

    public void updateScore()
    {
        ScoreText.Text = score.ToString();
    }

    public void hidePause()
    {
        PauseMenu.SetActive(false);
        Time.timeScale = 1;
    }

    public void showNoMoreGaz()
    {
        NoMoreGazMenu.SetActive(true);
    }

    /// <summary>
    /// The level keeps its better stars and score, the next level unlocks, and GameScore becomes the
    /// sum of the levels' scores.
    /// </summary>
    public void ShowEndRace()
    {
        levelFinished = true;
        EndMenu.SetActive(true);
        int i = GameManager.currentLevel - 1;
        int stars = (int)car.Etoile + 1;
        if (GameManager.level[i] < stars) GameManager.level[i] = stars;
        if (i + 1 < GameManager.level.Length && GameManager.level[i + 1] == 0) GameManager.level[i + 1] = 1;
        if (GameManager.score[i] < score) GameManager.score[i] = score;
        GameManager.GameScore = 0;
        foreach (int levelScore in GameManager.score) GameManager.GameScore += levelScore;
    }
}
