/*
 * Scatters and shrinks one piece of an explosion effect. Explosion matches the object's exact name
 * and gives it a random push, plus a random turn for Obstacle. Start then destroys the parent
 * after 1 s.
 */
using DG.Tweening;
using UnityEngine;

public class CandyEffect : MonoBehaviour
{

    void Start()
    {
        Explosion();
        // The parent, and this object with it, is destroyed at 1 s whatever the name matched. The
        // Obstacle shrink can run up to 1.2 s.
        Destroy(gameObject.transform.parent.gameObject, 1);
    }


    void Update()
    {
    }

    /// <summary>
    /// 爆炸的特效
    /// </summary>
    public void Explosion()
    {
        if (name.Equals("Candy"))
        {
            transform.localPosition = Vector3.zero;
            transform.GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-60f, 60f), Random.Range(-60f, 60f), Random.Range(-60f, 60f)));
            transform.DOScale(new Vector3(0f, 0f, 0f), Random.Range(0.5f, 0.8f));
        }
        if (name.Equals("Obstacle"))
        {
            transform.GetComponent<Rigidbody>().useGravity = false;
            transform.localPosition = Vector3.zero;
            GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-200f, 200f), Random.Range(-200f, 200f), Random.Range(-200f, 200f)));
            // Integer Range arguments give whole degrees, with the upper bound excluded.
            transform.Rotate(new Vector3(Random.Range(-180, 180), Random.Range(-360, 360), Random.Range(-360, 360)));
            transform.DOScale(new Vector3(0f, 0f, 0f), Random.Range(0.8f, 1.2f));

        }
        if (name.Equals("Sphere"))
        {
            transform.localPosition = Vector3.zero;
            transform.GetComponent<Rigidbody>().useGravity = false; ;
            GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-60f, 60f), Random.Range(-60f, 60f), Random.Range(-150f, 150f)));
            transform.DOScale(new Vector3(0f, 0f, 0f), Random.Range(0.5f, 0.8f));
        }
    }
}
