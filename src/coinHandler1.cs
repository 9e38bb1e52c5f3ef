/*
 * Coin driven by physics. Once its rigidbody is falling faster than 2 units per second, it credits
 * currentLevel points, flags a label update and is destroyed. Until then it spins as coinHandler
 * does.
 */
using UnityEngine;

public class coinHandler1 : MonoBehaviour {
	Vector3 temp;
	Transform _thisTransform;
	// Use this for initialization
	void Start () {
		_thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(_thisTransform.rigidbody.velocity.y < -2f) {
			Singleton<GV>.Instance.currentScore += Singleton<GV>.Instance.currentLevel;
			Singleton<GV>.Instance.updateLabelRequired = true;
			Destroy(gameObject);
		}
		temp = _thisTransform.rotation.eulerAngles;
		temp.y += 3.6f;
		_thisTransform.rotation = Quaternion.Euler(temp);
	}
}
