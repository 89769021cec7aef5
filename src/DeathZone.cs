/*
 * Ends the game when an enemy reaches this trigger: the enemy bursts into stars, plays its sound
 * and is destroyed one second later.
 */
using UnityEngine;

public class DeathZone : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }


    void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Enemy")
        {
            for (int i = 0; i < 12; i++)
            {
                // Twelve stars at 30-degree steps (0, 30, ..., 330) make a full circle.
                Effect.Add(hit.transform.position.x,
                    hit.transform.position.y,
                    hit.transform.position.z, 30 * i);
            }
            hit.GetComponent<AudioSource>().Play();
            Destroy(hit.gameObject, 1);
            Gameoverd.gameover = true;
        }
    }
}
