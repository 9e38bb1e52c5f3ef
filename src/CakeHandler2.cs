/*
 * Makes a pickup pulse in size and tint, and turns the player big when Sprite_Mario enters its
 * trigger. The two colour steps call each other through tween completions, so the pulse loops for
 * as long as the object lives.
 */
using UnityEngine;

public class CakeHandler2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		MakeColorGolden();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void MakeColorGolden() {
		// With these numbers the tint is about (1, 0.875, 0.875, 1): full red, with green and blue
		// slightly reduced.
		gameObject.GetComponent<UISprite>().color = ColorFrom255  (255,223,223,255) ;
		LeanTween.scale(gameObject, new Vector2(0.95f,0.95f),0.3f).setOnComplete(MakeColororiginal);
	}
	
	void MakeColororiginal() {
		gameObject.GetComponent<UISprite>().color =  ColorFrom255 ( 255,255,255,255) ;
		LeanTween.scale(gameObject, new Vector2(1.05f,1.05f),0.3f).setOnComplete(MakeColorGolden);
	}
	
	
	
	/// <summary>
	/// Maps 0–255 channels to the 0–1 range; for example 223 becomes 223/255 ≈ 0.875.
	/// </summary>
	public static Vector4 ColorFrom255 (float r, float g, float b, float a){
		return new Vector4(r /255, g / 255, b / 255, a / 255);
	}
	void  OnTriggerEnter ( Collider  other  ){		 
		if(other.gameObject.name  == "Sprite_Mario" && Singleton<GV>.Instance.gameOverInProgress == false){		         
			other.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
			LeanTween.scale(other.gameObject, new Vector3(1.5f,1.5f,1.5f), 0.4f);
			Singleton<GV>.Instance.marioIsBig = true;
			
			Singleton<GV>.Instance.produceBigingSound = true;
			
			// Deactivating at once stops further triggers; the object itself is destroyed 2.6
			// seconds later.
			gameObject.SetActive(false);
			Destroy(gameObject, 2.6f);
		}
	}
	
} 
