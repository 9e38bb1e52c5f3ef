/*
 * Holding the left button sets GV.movingDirection to 2; releasing it clears the value only if it
 * is still 2.
 */
using UnityEngine;

public class leftButton : MonoBehaviour {
	void   OnPress ( bool   isDown  )
    {
		if (isDown){
			Singleton<GV>.Instance.movingDirection = 2;
		} else {
			// This check stops a release from cancelling a right-button press made in the
			// meantime.
			if (Singleton<GV>.Instance.movingDirection == 2){
				Singleton<GV>.Instance.movingDirection = 0;
			}
		}
	}
}
