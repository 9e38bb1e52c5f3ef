/*
 * Places this object at a random spot chosen by its name, "1", "2" or "3", with y between 0 and
 * -0.8, then renames it to the completed platform count; any other name leaves it where it is.
 */
using UnityEngine;

public class pipeHandler : MonoBehaviour {
	
	void Start () {
	
		if (gameObject.name == "1") {

			transform.position = new Vector3 (3.32f + Random.Range(-1.2f, 1.2f), Random.Range(0f, -0.8f), 0);
			gameObject.name = "" + GV.Instance.completedPlatforms;
		} else if (gameObject.name == "2") {

			// For name "2", x falls between 2.12 and 2.98, left of the 3.32 centre.
			transform.position = new Vector3 (3.32f + Random.Range(-1.2f, -0.34f), Random.Range(0f, -0.8f), 0);
			gameObject.name = "" + GV.Instance.completedPlatforms;
		} else if (gameObject.name == "3") {

			transform.position = new Vector3 (3.32f + Random.Range(1.2f, 0.34f), Random.Range(0f, -0.8f), 0);
			gameObject.name = "" + GV.Instance.completedPlatforms;
		}
	}
}
