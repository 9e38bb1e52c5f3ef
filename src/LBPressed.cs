/*
 * Runs the leaderboard button flow. A click connects to Google Play if needed, submits the stored
 * best score "BS" when it is nonzero, and then shows the leaderboard. Connection and submit
 * results arrive as events that are registered in Start and removed in OnDestroy. The Handle flags
 * let each callback react once per click, and LBButtonEnabled blocks new clicks until a path
 * re-enables it.
 */
using UnityEngine;
using UnionAssets.FLE;

public class LBPressed : MonoBehaviour {

	public AudioClip tap;
	public AudioClip error;
	bool HandleCallbackConnected =false;	
	bool HandleCallbackScoreSubmitted = false;
	bool HandleCallbackDisconnected = false;
	/// <summary>
	/// Starts true, so a failure popup can only appear after a click clears it; that limits the
	/// popup to once per click.
	/// </summary>
	bool messageShown= true;
		
	bool LBButtonEnabled = true;
	
	// Use this for initialization
	void Start () {
		messageShown = true;
		
		SA_Singleton<GooglePlayConnection>.instance.addEventListener("player_connected", OnPlayerConnected);
		SA_Singleton<GooglePlayConnection>.instance.addEventListener("player_disconnected", OnPlayerDisconnected);
			
		SA_Singleton<GooglePlayManager>.instance.addEventListener("score_submited", OnScoreSubmited);	
	}
	
	
	void   OnClick ()
    {	
		
		// A click while a request is in flight plays the error clip instead.
		if (LBButtonEnabled ) {
			LBButtonEnabled = false;
			audio.clip = tap;
			audio.Play();		
			
		// Arms each callback for one response to this click; events arriving outside a click are
		// ignored.
		HandleCallbackConnected = true;
		HandleCallbackScoreSubmitted = true;
		HandleCallbackDisconnected = true;
		
		
		
		
		messageShown = false;
		
		print ("Attempting to connect to Google Services");
		if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			
			print ("%%% Connect1 %%%%");
		   	SA_Singleton<GooglePlayConnection>.instance.connect();
			print ("%%% Connect2 %%%%");
			
			
		}
		else if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
		    // A best score of zero has nothing to submit, so the leaderboard is shown directly.
		    int bestScore = PlayerPrefs.GetInt("BS", 0 );
			if (bestScore == 0){			
				print ("%%% showLeaderBoard1 %%%%");
				SA_Singleton<GooglePlayManager>.instance.showLeaderBoard("leaderboard_easy");      print ("%%% showLeaderBoard2 %%%%");
								
			 	LBButtonEnabled = true;
				} else {
					print ("%%% submitScore1 %%%%");
					// The button stays disabled here until OnScoreSubmited handles the result.
					SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_easy", bestScore);
					
					print ("%%% submitScore2 %%%%");
				
				}
			}
			
			
		} else {
			audio.clip = error;
			audio.Play();
		}
	}
	
	
	void OnPlayerConnected() { 
			// Only the first connect event after a click continues the flow, using the same score
			// logic as OnClick.
			if (HandleCallbackConnected) {
				HandleCallbackConnected = false;
				int bestScore = PlayerPrefs.GetInt("BS", 0 );
				if (bestScore == 0){
				print ("%%% 2showLeaderBoard1 %%%%");
			   	SA_Singleton<GooglePlayManager>.instance.showLeaderBoard("leaderboard_easy");  
					print ("%%% 2showLeaderBoard2 %%%%");
					
				 	LBButtonEnabled = true;
				} else {print ("%%% 2submitScore1 %%%%");
					SA_Singleton<GooglePlayManager>.instance.submitScore ("leaderboard_easy", bestScore);
					print ("%%% 2submitScore2 %%%%");
				}
		}
		
	}
	
	
	void OnScoreSubmited(CEvent e) {
		if (HandleCallbackScoreSubmitted) {
			HandleCallbackScoreSubmitted = false;
			
			GooglePlayResult Result =  e.data as GooglePlayResult;	
			// On success the leaderboard opens and the button is re-enabled.
			if(Result.isSuccess) {
				print ("%%% 3showLeaderBoard1 %%%%");
			   	SA_Singleton<GooglePlayManager>.instance.showLeaderBoard("leaderboard_easy"); 					print ("%%% 3showLeaderBoard2 %%%%");
				
			 	LBButtonEnabled = true;
			} else {
				// On failure the popup shows at most once per click, shared with the disconnect
				// path; the button is re-enabled only together with the popup.
				if (!messageShown){
					messageShown = true;
					print ("%%% 4 %%%%");
					AN_PoupsProxy.showMessage("Warning!!" , "Connectivity Failure. Try again after some time.");
					LBButtonEnabled = true;
				}
				
			}
		} 
	}
	
	
	void OnPlayerDisconnected(){ 
		if (HandleCallbackDisconnected) {
			HandleCallbackDisconnected = false;
			
			if (!messageShown){
				messageShown = true;
				print ("%%% 5 %%%%");
				AN_PoupsProxy.showMessage("Warning!!" , "Connectivity Failure. Try again after some time.");
			 	LBButtonEnabled = true;
				}
			
			
		} 
	}
	
	/// <summary>
	/// Removing the listeners stops the singletons from calling into this destroyed component.
	/// </summary>
	void OnDestroy() {
		SA_Singleton<GooglePlayConnection>.instance.removeEventListener("player_connected", OnPlayerConnected);
		SA_Singleton<GooglePlayConnection>.instance.removeEventListener("player_disconnected", OnPlayerDisconnected);
		SA_Singleton<GooglePlayManager>.instance.removeEventListener("score_submited", OnScoreSubmited);
	}
}
