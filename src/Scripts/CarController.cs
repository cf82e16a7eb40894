/*
 * Moves the object forward along local z, steers it with the horizontal axis, keeps its x inside
 * the lane range, and slows it while the down key is held.
 */
using UnityEngine;

public class CarController : MonoBehaviour {

    private bool brake;
    private float speedInc = 0f;


    void Update()
    {
        float speed = 2.5f + speedInc;
        float x = Input.GetAxisRaw("Horizontal");
        Vector3 dir = new Vector3(x,0,1);
            SetClamp();
            transform.Translate(dir * speed * Time.deltaTime);

        if (Input.GetKeyDown("down"))
        {
            // Key down and key up each fire once per press, so the -0.5 and +0.5 cancel and speed
            // returns to 2.5 after release.
            speedInc -= 0.5f;
            brake = true;
        }
        if (Input.GetKeyUp("down"))
        {
            speedInc += 0.5f;
            brake = false;
        }

        Debug.Log(speedInc + "Speed");

    }


    private void SetClamp()
    {
        Vector3 pos = transform.position;
        pos.x = Mathf.Clamp(transform.position.x, -3.5f, 3.5f);
        transform.position = pos;    
    }
}
