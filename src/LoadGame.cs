/*
 * Button handlers: one reloads the Main scene with the game-over flag and score reset, and the
 * other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// loadを押した時の処理
/// </summary>
public class LoadGame : MonoBehaviour {

    public string sceneName;

	/// <summary>ボタンを押した時にゲーム画面へ遷移するメソッド</summary>
	public void LoadGames() {
        Gameoverd.gameover = false;
        SceneManager.LoadScene("Main");
        Score.score = 0;
	}
    /// <summary>ゲームを終了する</summary>
    public void ExitGame()
    {
        Application.Quit();
    }
}
