/*
 * Holding the right button sets GV.movingDirection to 1; releasing it clears the value only if it
 * is still 1.
 */
using UnityEngine;

public class rightButton : MonoBehaviour {
	void   OnPress ( bool   isDown  )
    {
		if (isDown){
			Singleton<GV>.Instance.movingDirection = 1;
		} else {
			// This check stops a release from cancelling a left-button press made in the meantime.
			if (Singleton<GV>.Instance.movingDirection == 1){
			Singleton<GV>.Instance.movingDirection = 0;
			}
		}
	}
}
