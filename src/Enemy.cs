/*
 * Pushes an enemy toward the MainCamera-tagged object while it tumbles at a random rate; a bullet
 * hit bursts it into stars, destroys both objects and adds one to the score.
 */
using UnityEngine;
/// <summary>
/// 敵
/// </summary>
public class Enemy : MonoBehaviour
{
    GameObject target;
    public int Life = 3;
    public float Pow = 5f;
    float rtx, rty, rtz;
    // Use this for initialization
    void Start()
    {
        target = GameObject.FindWithTag("MainCamera");
        rtx = Random.Range(-3f, 3f);
        rty = Random.Range(-3f, 3f);
        rtz = Random.Range(-3f, 3f);
    }

    // Update is called once per frame
    void Update()
    {
        //加速
        Vector3 pos = target.transform.position - transform.position;

        // Force is added every frame, so the enemy keeps speeding up toward the camera.
        GetComponent<Rigidbody>().AddForce(pos.normalized * Pow);

        transform.Rotate(rtx, rty, rtz);
    }

    void OnCollisionEnter(Collision hit)
    {
        Debug.Log("命中");
        if (hit.gameObject.tag == "bullet")
        {
            // PlayClipAtPoint plays from a temporary object, so the sound outlives the Destroy
            // below.
            AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
            for (int i = 0; i < 12; i++)
            {
                Effect.Add(transform.position.x, transform.position.y, transform.position.z, 30 * i);
            }        

            Destroy(gameObject);

            Destroy(hit.gameObject);
            Score.score+=1;
        }
    }
}
