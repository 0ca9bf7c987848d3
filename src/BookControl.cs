/*
 * Reacts to this object's 2D collisions by tag: hitting an enemy or a "Ding" target destroys it,
 * while hitting a switch leaves it intact. Effects and the spawned prefab appear only when Spawn
 * is assigned and the relative speed reaches RelativeVelocityRequired.
 */
using UnityEngine;

[AddComponentMenu("Destructible 2D/D2D Replace On Collision")]
public class BookControl : MonoBehaviour
{
    public float RelativeVelocityRequired;
    //new prefab being spawned
    public GameObject Spawn;

    protected virtual void OnCollisionEnter2D(Collision2D collision)
    {
       
        if (collision.gameObject.tag=="Enemy")
        {
            // Destroy is deferred to the end of the frame, so the checks below still run on this
            // object.
            Destroy(gameObject);
            // setHappy runs before the speed test, so with a threshold of 5 a hit at speed 4 still
            // changes the enemy but shows no effect.
            if (collision.gameObject.GetComponent<enemyControl>().setHappy())
            {
                if (Spawn != null)
                {
                    if (collision.relativeVelocity.magnitude >= RelativeVelocityRequired)
                    {
                        Singleton<PSManager>.Instance.showGetPS (collision.transform.position);
                    }
                }
            }
                
        }


        if (collision.gameObject.tag == "switch")
        {
            if (Spawn != null)
            {
                // The door call is made only when Spawn is set; the speed test then decides only
                // whether the hit effect shows.
                if (collision.gameObject.GetComponent<switchControl>().OpenTheDoor())
                 {
                    if (collision.relativeVelocity.magnitude >= RelativeVelocityRequired)
                    {
                        var point = collision.contacts[0];
                        Singleton<PSManager>.Instance.showHitPS(point.point);
                    }
                }
              
            }
        }



        if (collision.gameObject.tag == "Ding")
        {

            Destroy(gameObject);
            if (Spawn != null)
            {
                if (collision.relativeVelocity.magnitude >= RelativeVelocityRequired)
                {
                    var point = collision.contacts[0];

                    Instantiate(Spawn, point.point, transform.rotation); // Spawn the new prefab
                }
            }
        }


    }
}
