/*
 * Loads the Main scene when StartGame is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// タイトル場面での処理
/// </summary>
public class TitleMgr : MonoBehaviour {

	public void StartGame () {
		SceneManager.LoadScene("Main");
	}
}
