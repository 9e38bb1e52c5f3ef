using UnityEngine;

public class BrickHandler : MonoBehaviour
{
    float initialPossition;
    // Start is called before the first frame update
    void Start()
    {
        // Rest height is stored once, so a second hit during a bump still ends back at this
        // original y.
        initialPossition = this.transform.position.y;
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Only the object named Sprite_Mario triggers a bump, and never while game over is
        // running.
        if(collision.gameObject.name == "Sprite_Mario" && !GV.Instance.gameOverInProgress)
        {
            GV.Instance.produceBumpedSound = true;
            // Rises 0.03 units over 0.07 seconds, then the callback lowers it.
            LeanTween.moveY(this.gameObject, this.transform.position.y + 0.03f, 0.07f).setOnComplete(goBackToPossition);
        }
    }

    void goBackToPossition()
    {
        LeanTween.moveY(this.gameObject, initialPossition, 0.07f);
    }
}
