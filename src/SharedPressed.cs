/*
 * Opens an Android share intent with a score message and a fixed texture. GV.shareButtonIsAllowed
 * gates clicks: it is cleared on a click and restored five seconds later by AllownextClick.
 */
using UnityEngine;

public class SharedPressed : MonoBehaviour {
	
	public Texture2D shareTexture;
	string title;
	string message;
	
	void   OnClick (){	
		print ("Yesss OnClick is Working");
		
		if (Singleton<GV>.Instance.shareButtonIsAllowed) {
			
			Singleton<GV>.Instance.shareButtonIsAllowed = false;
			
			GetComponent<AudioSource>().Play();	
			LeanTween.delayedCall(5,AllownextClick);
			
			int bestScore = PlayerPrefs.GetInt("BS", 0 );
			
			// When the current score equals the best or is zero, only the best is shared.
			// Otherwise both are shared; for example, current 12 with best 30 gives the title "12
			// on #icanwin . My top is 30."
			if (bestScore == Singleton<GV>.Instance.currentScore  || Singleton<GV>.Instance.currentScore == 0 ) {
				title = "My top is " + bestScore + " on #icanwin."; 
				
				message =  "My top is " + bestScore + " on #icanwin. Can you beat me? Accept 3 Level Challenge \nhttps://game.example/get" ;
			}
			
			else {
				title =  Singleton<GV>.Instance.currentScore + " on #icanwin . My top is " + bestScore + "." ;   
				message =  Singleton<GV>.Instance.currentScore + " on #icanwin . My top is " + bestScore + ". Can you beat me? Accept 3 Level Challenge \nhttps://game.example/get" ;
			}
			
			
			AndroidSocialGate.StartShareIntent(title, message, shareTexture, string.Empty);
		}
	}
	
	void AllownextClick(){
		Singleton<GV>.Instance.shareButtonIsAllowed = true;	
	}
	
} 
