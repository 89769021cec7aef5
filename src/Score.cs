using UnityEngine;
using UnityEngine.UI;
/// <summary>スコアを更新するクラス</summary>
public class Score : MonoBehaviour
{
	//表示用テキストを保持する変数
	public static int score;
	Text txt;
	// Use this for initialization
	void Start ()
	{
		txt = GetComponent<Text>();

	}

	// Update is called once per frame
	void Update ()
	{
		// Reads the static score each frame, so any script's change shows on the next frame.
		txt.text = "Score:"+score;
	}
}
