/*
 * On a left click while the game is running, spawns a bullet at this object's origin and fires it
 * along the ray from the main camera through the mouse cursor.
 */
using UnityEngine;

public class Shooter : MonoBehaviour
{
    public GameObject ball;
    public float BulletSpeed = 50;
	void Update ()
    {
        if (Input.GetMouseButtonDown(0)&& !Gameoverd.gameover)
        {
            GameObject obj = Instantiate(ball);
            obj.transform.parent = transform;
            obj.transform.localPosition = new Vector3(0, 0, 0);
            //カメラからスクリーンに向かって光線（レイ）を作る
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            //レイの向きを求める
            var dir = ray.direction.normalized;
            //弾に速度を与える
            obj.GetComponent<Rigidbody>().velocity = dir * BulletSpeed;

        }
    }
}
