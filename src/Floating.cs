/*
 * Moves this object up and down on a cosine wave around its starting local position, and scales it
 * with the offset so it grows near the top of the swing and shrinks near the bottom.
 */
using UnityEngine;

public class Floating : MonoBehaviour
{

    Vector3 oldPos;

    public float radian = 1;
    float perRadian = 0.03f;
    public float radius = 2.2f;
    float mSpeed = 60;

    // Use this for initialization
    void Start()
    {
        // Captured once, so each frame's offset is measured from the start position and does not
        // build up.
        oldPos = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // The angle advances 0.03 × 60 = 1.8 radians per second, so one full bob takes about 3.5
        // seconds.
        radian += perRadian * mSpeed * Time.deltaTime;

        float dy = Mathf.Cos(radian) * radius;
        transform.localPosition = oldPos + new Vector3(0, dy, 0);

        if (dy > 0)
        {
            // With radius 2.2, dy runs from -2.2 to 2.2, so the uniform scale runs from 0.78 to
            // 1.22.
            transform.localScale = new Vector3(1 + dy * 0.1f, 1 + dy * 0.1f, 1 + dy * 0.1f);
        }
        else
        {
            transform.localScale = new Vector3((1 + dy * 0.1f), (1 + dy * 0.1f), (1 + dy * 0.1f));
        }


    }
}
