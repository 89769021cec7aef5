using UnityEngine;

public class CreateEnemy : MonoBehaviour
{
	public GameObject enemy;
	float time;
	public float interval = 3f;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Once the game is over, no more enemies spawn.
		if (Gameoverd.gameover)
		{
			return;
		}
		time += Time.deltaTime;
		if (time >= interval)
		{
			GameObject ene = Instantiate(enemy);
			ene.transform.localPosition = new Vector3(Random.Range(-100f, 100f), Random.Range(-60f, 60f), Random.Range(100f, 50f));
			time = 0;
			// Each spawn shortens the gap by 3%: 3s, 2.91s, 2.82s, and so on.
			interval *= 0.97f;
		}
	}
}
