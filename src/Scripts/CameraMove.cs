/*
 * Keeps the camera at a fixed offset from the player car: Start records the offset on each axis
 * once, and LateUpdate reapplies it after the car has moved that frame.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

    public GameObject car;
    private float yDelta;
    private float zDelta;
    private float xDelta;

	void Start () {
        car = PlayerController.PlayerCar;
        yDelta = this.gameObject.transform.position.y - car.transform.position.y;
        zDelta = this.gameObject.transform.position.z - car.transform.position.z;
        xDelta = this.gameObject.transform.position.x - car.transform.position.x;
	}

    void LateUpdate() {
        transform.position = new Vector3(car.transform.position.x + xDelta, car.transform.position.y + yDelta, car.transform.position.z + zDelta);
    }
}
