/*
 * Places this object by its name, "1", "2" or "3", at a random x near 3.32 and a fixed y of -0.2,
 * then renames it to the completed platform count.
 */
using UnityEngine;

public class stairHandler : MonoBehaviour {
	
	void Start () {
		
		if (gameObject.name == "1") {
			
			// For name "1", x falls anywhere between 2.12 and 4.52.
			transform.position = new Vector3 (3.32f + Random.Range(-1.2f, 1.2f), -0.2f, 0);
			gameObject.name = "" + GV.Instance.completedPlatforms;
		} else if (gameObject.name == "2") {
			
			transform.position = new Vector3 (3.32f + Random.Range(-1.2f, -0.34f), -0.2f, 0);
			gameObject.name = "" + GV.Instance.completedPlatforms;
		} else if (gameObject.name == "3") {
			
			transform.position = new Vector3 (3.32f + Random.Range(1.2f, 0.34f), -0.2f, 0);
			gameObject.name = "" + GV.Instance.completedPlatforms;
		}
	}
}
