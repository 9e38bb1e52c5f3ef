using UnityEngine;
using System.Collections;

/// <summary>
/// Fire dropped by the rocket. It kills or shrinks the player on contact and removes itself once
/// it falls off screen.
/// </summary>
public class firemanFireHandler : MonoBehaviour {

	Vector3 temp;
	GameObject go;
	
	bool destroyCalled;
		
	void Start () 
	{
		// Takes its start from possitionToInstantiate2, which the rocket writes just before the drop.
		// The dropper writes possitionToInstantiate1 instead.
		transform.position = Singleton<GV>.Instance.possitionToInstantiate2;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Once it is below local y -500, it is destroyed 5 s later. The flag stops a new delayed
		// call on every frame.
		if(gameObject.transform.localPosition.y < -500 && !destroyCalled)
		{
			LeanTween.delayedCall(5,Dest);
			destroyCalled = true;
		}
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
				LeanTween.scale(other.gameObject,new Vector3(1f,1f,1f),0.4f);

			}
		}
	}
	
	IEnumerator endingAnimation()
	{
		yield return new WaitForSeconds(0.4f);
		
		temp = Vector3.zero;
		temp.x = 0;
		temp.y = 5;
		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;
		go.rigidbody.velocity = temp;
		go.GetComponent<BoxCollider>().enabled = false;
	}

	void Dest()
	{
		Destroy(gameObject);
	}
}
