/*
 * Removes the object it is attached to when it collides with an EnemyCar or RoadBlocker tagged
 * object, or enters a BackCar tagged trigger.
 */
using UnityEngine;

public class DestroyEnemyCar : MonoBehaviour {

    void OnCollisionEnter(Collision other)
    {

        if (other.gameObject.tag == "EnemyCar")
        {

            Destroy(this.gameObject);
            print(this.gameObject.tag);
        }

        if (other.gameObject.tag == "RoadBlocker")
        {

            Destroy(this.gameObject);
        }
    }
    

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "BackCar")
        {
            Destroy(this.gameObject);
        }
        
    }
}
