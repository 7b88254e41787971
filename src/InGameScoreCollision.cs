/*
 * Handles hits on this object's 2D collider. Every hit plays a sound. When ExplodeAfterVelocity is
 * set, a hard enough impact destroys the object and plays an explosion. Any impact faster than 1
 * adds 10 points if the contact is inside the play area, then refreshes the score texts and spawns
 * particles at the contact point. Points go into the shared InGame_Script.InGameTouchedCan.
 */
using UnityEngine;

public class InGameScoreCollision : MonoBehaviour {

    public float ExplodeAfterVelocity;
    public float AnimExplode;

    void OnCollisionEnter2D(Collision2D col) { 
        // Accessing collision2D / contact2D

        SoundFX.PlaySound( 0 );
        if (ExplodeAfterVelocity != 0) {
            if (col.relativeVelocity.magnitude > ExplodeAfterVelocity) {
                ContactPoint2D contact = col.contacts[0];
                InGame_Script.ExplodeAnimation(AnimExplode, new Vector3(contact.point.x, contact.point.y, 0.0f) );
                Destroy(this.gameObject);
                SoundFX.PlaySound(3);
            }
        }
        if (col.relativeVelocity.magnitude > 1) {
            // No points are added once AllCanOkFlag is set, but the score texts and particles
            // below still update on every fast enough hit.
            if (InGame_Script.AllCanOkFlag == 0) {
                ContactPoint2D contact = col.contacts[0];
                //CHECK OUT THE POSITION
                if (contact.point.x > -8.4 && contact.point.x < 4) {
                    if (contact.point.y > -3.2) {
                        InGame_Script.InGameTouchedCan += 10;
                        SoundFX.PlaySound(2);
                    }
                }
            }
            //CHANGE SCORE TEXT
            // Both end-of-level texts show the current running score.
            string score = InGame_Script.InGameTouchedCan.ToString();
            ChangeLanguage.VsChangeTextMulti("GUI_score_end", "score:" + score, "score:" + score, "Punktestand:" + score, "puntuación:" + score, "punteggio:" + score);
            ChangeLanguage.VsChangeTextMulti("GUI_highscore_end", "meilleur score:" + score, "best score:" + score, "Bester Punktestand:" + score, "mejor puntuación:" + score, "miglior punteggio:" + score);
            GameGlobal.VSChangeText("GUI_Score", InGame_Script.InGameTouchedCan.ToString());
            //Instantiate Particle
            ContactPoint2D contact2 = col.contacts[0];
            // The clone is activated explicitly, so the effect shows even when the template object
            // is inactive.
            GameObject particle = (GameObject)Instantiate( InGame_Script.ParticleExamples, new Vector3(contact2.point.x, contact2.point.y, 0.0f), Quaternion.identity);
            particle.SetActive(true);
        }
    }



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
