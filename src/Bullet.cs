using UnityEngine;

public class Bullet : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Removes the bullet five seconds after spawning, so shots that hit nothing don't pile up
        // in the scene.
        Destroy(gameObject, 5);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
