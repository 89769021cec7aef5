/*
 * Spawns star particles: Add launches the Star prefab at speed 30 in a direction given in degrees,
 * and each star's Start coroutine shrinks, spins and slows it until it is destroyed.
 */
using UnityEngine;
using System.Collections;

public class Effect : MonoBehaviour {

	public static void Add( float x, float y, float z,float d)
	{
		GameObject g = Resources.Load("Prefab/Star") as GameObject;
		GameObject play = Instantiate( g );
		play.transform.localPosition = new Vector3(x, y, z );
		Vector2 v = play.GetComponent<Rigidbody2D>().velocity;

		v.x =Mathf.Cos(d * Mathf.Deg2Rad); 
		v.y = Mathf.Sin(d * Mathf.Deg2Rad); 
		play.GetComponent<Rigidbody2D>().velocity= v.normalized * 30;
	}

	// Use this for initialization
	IEnumerator Start () {
		float spd = Random.Range (10f, 20f);

		// Scale drops by 10% per step, so a scale of 1 needs about 44 steps to fall below 0.01.
		while (transform.localScale.x > 0.01f) {
			yield return new	WaitForSeconds(0.01f);
			transform.localScale *= 0.9f;
			transform.Rotate( 0,0,spd);
			GetComponent<Rigidbody2D>().velocity *= 0.8f;
		}

		Destroy( gameObject );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
