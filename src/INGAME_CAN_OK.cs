/*
 * Watches one can in a level. On its first frame the can adds itself to the level's can total.
 * Later it counts as knocked down the first time it tilts more than 45 degrees either way or
 * leaves the x range -8.4 to 4. At that point its sprite turns green, 100 points go to the shared
 * score, and the "knocked down / total" text is updated.
 */
using UnityEngine;

public class INGAME_CAN_OK : MonoBehaviour {
    int scene_count;
    SpriteRenderer ColorChange = null;
    Animator anim = null;
    int GameCanDetection = 45;
    Color ColorTouched = new Color( 0.0f, 1.0f, 0.0f, 1.0f );
    Color ColorNormal = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
    void Awake() {
    }
	// Use this for initialization
	void Start () {
        scene_count = 0;
        ColorChange = GetComponent<SpriteRenderer>();
        anim = GetComponentInChildren<Animator>();
	}

	// Update is called once per frame
	void Update () {
        // This block runs only on the can's first Update. A can tagged CanExplose takes back its
        // own increment, so it never counts toward the goal.
        if (scene_count == 0){
            scene_count++;
            InGame_Script.InGameTotalCans++;
            if (this.tag == "CanExplose") {
                InGame_Script.InGameTotalCans--;
            }
            GameGlobal.VSChangeText("GUI_Can_Turn", InGame_Script.InGameReversedCans.ToString() + "/" + InGame_Script.InGameTotalCans.ToString());
            //Goal text
            string goal = InGame_Script.InGameTotalCans.ToString();
            ChangeLanguage.VsChangeTextMulti("GUI_Can_Goal", "Renverse " + goal, "Knock down " + goal, "Wirf " + goal, "Tira " + goal, "Rovescia " + goal);
        }
        Color aColor = ColorChange.color;
        // The green colour also marks the can as already counted: a green can no longer gets
        // tutorial updates and cannot score again.
        if (aColor != ColorTouched) {
            anim.SetInteger("CanTutorial", InGame_Script.TutorialCan);
        }
        if ( InGame_Script.AllCanOkFlag ==0 && aColor == ColorNormal) {
            //get angle to 360
            float angle = this.gameObject.transform.rotation.eulerAngles.z;
            float position = this.gameObject.transform.position.x;
            // Euler z runs from 0 to 360, so a tilt of -10 reads as 350. A z of 50 counts as
            // knocked down, while 10 and 350 do not.
            if ( 
                (angle > GameCanDetection && angle < (360 - GameCanDetection))
                || position < -8.4 || position > 4
                ) {
                ColorChange.color = ColorTouched;
                ColorChange.material.SetColor("_Color2", ColorTouched);
                InGame_Script.InGameTouchedCan += 100;
                InGame_Script.TutorialCan = 1;
                InGame_Script.InGameReversedCans++;
                anim.SetInteger("CanTutorial", 1);
                //Fix GUI
                GameGlobal.VSChangeText("GUI_Can_Turn", InGame_Script.InGameReversedCans.ToString() + "/" + InGame_Script.InGameTotalCans.ToString());
            }
        }
	}
}
