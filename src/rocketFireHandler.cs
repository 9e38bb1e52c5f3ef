/*
 * Moves a spawned fire left from the world position in possitionToInstantiate2, which
 * firemanHandler writes just before each Instantiate. Once its local x passes -1000, it destroys
 * itself one second later. Touching Sprite_Mario outside game over shrinks a big one or starts the
 * game-over fall.
 */
using UnityEngine;
using System.Collections;

public class rocketFireHandler : MonoBehaviour {
	
	Vector3 temp;
	GameObject go;
	
	bool destroyCalled;

	Transform _thisTransform;
	
	void Start () 
	{
		_thisTransform = transform;
		_thisTransform.position = Singleton<GV>.Instance.possitionToInstantiate2;
	}
	
	// Update is called once per frame
	void Update () 
	{
		temp = _thisTransform.position;
		// World units per frame, not scaled by Time.deltaTime.
		temp.x -= 0.02f;
		_thisTransform.position = temp;
		
		// destroyCalled keeps the delayed Dest call to a single scheduling.
		if(_thisTransform.localPosition.x < -1000 && !destroyCalled)
		{
			LeanTween.delayedCall(1,Dest);
			destroyCalled = true;
		}
	}
	
	void Dest()
	{
		Destroy(gameObject);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress)
		{
			if(!Singleton<GV>.Instance.marioIsBig)
			{
				Singleton<GV>.Instance.marioWasUp = true;
				other.gameObject.rigidbody.useGravity = false;
				other.gameObject.rigidbody.isKinematic = true;
				Singleton<GV>.Instance.gameOverInProgress = true;
				Singleton<GV>.Instance.produceLavaSound = true;
				go = other.gameObject;
				StartCoroutine(endingAnimation());
			}
			else
			{
				Singleton<GV>.Instance.marioIsBig = false;
				other.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
				Singleton<GV>.Instance.produceReducingSound = true;
				LeanTween.scale(other.gameObject,new Vector3(1,1,1),0.4f);
			}
		}
	}
	
	IEnumerator endingAnimation()
	{
		// After 0.4 s, physics returns with an upward velocity of 5 and the collider is disabled
		// so the body falls.
		yield return new WaitForSeconds(0.4f);
		
		temp = Vector3.zero;
		temp.x = 0;
		temp.y = 5;
		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;
		go.rigidbody.velocity = temp;
		go.GetComponent<BoxCollider>().enabled = false;
	}
}
