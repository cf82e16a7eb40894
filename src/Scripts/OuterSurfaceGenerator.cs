/*
 * At start, lays out 18 copies of the surface prefab along z, 50 units apart starting from this
 * object's z, keeping the last two as the current and previous units.
 */
using UnityEngine;

public class OuterSurfaceGenerator : MonoBehaviour {


    int AddSurfaceDelta = 0;
    GameObject previousSurfaceUnit;
    public GameObject currentSurfaceUnit;
    public GameObject surfacePrefab;

	// Use this for initialization
    void Start()
    {

        if (previousSurfaceUnit != null)
        {
            Destroy(previousSurfaceUnit);
        }

        for (int i = 0; i < 18; i++)
        {
            Vector3 boundPosition = new Vector3(0, 0,
              transform.position.z + AddSurfaceDelta);
            previousSurfaceUnit = currentSurfaceUnit;
            currentSurfaceUnit = Instantiate(surfacePrefab, boundPosition, Quaternion.identity) as GameObject;

            // The copies sit at z offsets 0, 50, 100 and so on up to 850.
            AddSurfaceDelta += 50;

        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
