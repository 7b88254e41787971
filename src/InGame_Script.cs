/*
 * Runs one level of a 2D shooting game. Each accepted click spends a ball and calls startExplosion
 * at the clicked world point, which smashes breakable targets and pushes nearby rigidbodies.
 * Update runs an end-of-level countdown in Waiting_endgame that shots and moving bodies push back.
 * It sets AllCanOkFlag to 1 once every can is reversed, or to 2 once the balls are gone and the
 * play area has settled, and feeds that flag, Pause and the ball count to several Animators each
 * frame. Start fills the static prefab fields that ExplodeAnimation and startExplosion
 * instantiate, so those static methods depend on Start having run.
 */
using UnityEngine;
using ThinksquirrelSoftware.Utilities;

public class InGame_Script : MonoBehaviour {
	
	
	public Camera     camera;
	public Camera     cameraBis;
	public Camera     cameraGUI;
	
	public GameObject GoalCan;
	public GameObject GoalTotem;
	
	/// <summary>
	/// Static copies of the prefab fields below, assigned in Start, so the static effect methods
	/// can instantiate them without an instance.
	/// </summary>
	public static GameObject ParticleShoot;
	public static GameObject ParticleExamples;
	public static GameObject ParticleExplosion;
	public static GameObject ParticleFlames;
	public static GameObject ParticleBottle;
	public static GameObject ParticleBottleRed;
	public static GameObject ParticleBottleYellow;
	public static GameObject ParticleBottleNoDebris;
	public static GameObject ParticleBottleGlasses;
	public GameObject BallShoot;
	public GameObject BallShootHit;
	public GameObject CanExplosionAnm;
	public GameObject Flames;
	public GameObject BottleBreak;
	public GameObject BottleBreakRed;
	public GameObject BottleBreakYellow;
	public GameObject BottleBreakNoDebris;
	public GameObject BottleBreakGlasses;
	public GameObject LuckyWinAnimation;
	public GameObject InGameBalls;
	public GameObject LuckyLoseAnimation;
	public GameObject StatusChange;
	
	public GameObject Final3Stars;
	
	/// <summary>
	/// Static handle to the main camera, assigned in Start.
	/// </summary>
	public static Camera ExternCamera;
	
	/// <summary>
	/// Update compares InGameReversedCans with InGameTotalCans each frame to detect a win;
	/// InGameTouchedCan is the level score that the ball bonus and the star thresholds work on.
	/// </summary>
	public static int InGameReversedCans = 0;
	public static int InGameTotalCans = 0;
	/// <summary>
	/// 0 while playing, 1 once all cans are reversed, 2 once balls ran out and the world settled;
	/// several animators read it as-is.
	/// </summary>
	public static int AllCanOkFlag = 0;
	public static int InGameTouchedCan = 0;
	
	private Animator cameraAnimator;
	private Animator guiAnimator;
	private Animator cameraBisAnimator;
	private Animator luckyWinAnimator;
	private Animator ballsAnimator;
	private Animator statusAnimator;
	private Animator luckyLoseAnimator;
	private Animator starsAnimator;
	
	/// <summary>
	/// Written by startExplosion when a MeshDynamite-tagged collider is inside the blast: the
	/// highest NodePos found in that blast, plus that collider's position and world scale.
	/// </summary>
	public static int      MeshDynamite;
	public static int      MeshDynamiteValue;
	public static float	   MeshDynamiteValueX;
	public static float	   MeshDynamiteValueY;
	public static Vector3  MeshDynamitePosition;
	public static Vector3  MeshDynamiteSize;
	
	/// <summary>
	/// Countdown in seconds: shots and moving bodies push it back, and clicks and the end-of-level
	/// check only act once it reaches zero.
	/// </summary>
	public static float Waiting_endgame;
	public static int   change_ontime;
	public static int   TutorialCan;
	public static int   Pause;
	public static float waiting_pause;
	public static int   Scene_count;
	/// <summary>
	/// Makes the win bookkeeping run once per scene load; reset to 0 in Start.
	/// </summary>
	private int         FlagAllOkFirst;
	public static int 	pauseCnt;
	/// <summary>
	/// Snapshot taken by pausePhysic; the two arrays use the same index order as allObjects, so
	/// restoring depends on that order being kept.
	/// </summary>
	public static object[] allObjects;
	private static Vector2[] pauseVelocity;
	private static float[] pauseAngularVelocity;
	public static int 	  ExitPause;
	/// <summary>
	/// Seconds Waiting_endgame is reset to while bodies still move or after a shot fired with no
	/// balls left.
	/// </summary>
	private int WaitingTiming = 5;
	public static int GM_Reset_Flag = 0;
	public static bool MouseOverX = false;
	
	/// <summary>
	/// Time gathered toward the 3-second delay before the turn prompt reappears.
	/// </summary>
	private float waiting;
	
	///////////////////////////////////////////////////////////////
    private bool TagsCheck(string tag)
    {
     // Returns false for the listed names, which removes those bodies from the settle count in
     // checkWorldIsStabilized; the caller passes the object name, not its tag, and any other name
     // returns true.
     if(tag == "__Boulet") 
		{return false;}
		
	 if(tag == "__Boulet_Chaine1") 
		{return false;}
	 if(tag == "__Boulet_Chaine2") 
		{return false;}
	 if(tag == "__Boulet_Chaine3") 
		{return false;}
	 if(tag == "__Boulet_Chaine4") 
		{return false;}
	 if(tag == "__Boulet_Chaine5") 
		{return false;}
	 if(tag == "__Boulet_Chaine6") 
		{return false;}
	 if(tag == "__Boulet_Chaine7") 
		{return false;}
	 if(tag == "__Boulet_Chaine8") 
		{return false;}
	 if(tag == "__Boulet_Chaine9") 
		{return false;}
	 if(tag == "__Boulet_Chaine10") 
		{return false;}
	 if(tag == "__Boulet_Chaine11") 
		{return false;}
	 if(tag == "__Boulet_Chaine12") 
		{return false;}
	 if(tag == "__Boulet_Chaine13") 
		{return false;}
	 if(tag == "__Boulet_Chaine14") 
		{return false;}
	 if(tag == "__Boulet_Chaine15") 
		{return false;}
	 if(tag == "__Boulet_Chaine16") 
		{return false;}
	 if(tag == "__Boulet_Chaine17") 
		{return false;}
	 if(tag == "__Boulet_Chaine18") 
		{return false;}
	 if(tag == "__Boulet_Chaine19") 
		{return false;}
	 if(tag == "__Boulet_Chaine20") 
		{return false;}
	 if(tag == "__Boulet_Chaine21") 
		{return false;}
	 if(tag == "__Boulet_Chaine22") 
		{return false;}
	 if(tag == "__Boulet_Chaine23") 
		{return false;}
	 if(tag == "__Boulet_Chaine24") 
		{return false;}
	 if(tag == "__Boulet_Chaine25") 
		{return false;}
	 if(tag == "__Boulet_Chaine26") 
		{return false;}
	 if(tag == "__Boulet_Chaine27") 
		{return false;}
	 if(tag == "__Boulet_Chaine28") 
		{return false;}
	 if(tag == "__Boulet_Chaine29") 
		{return false;}
	 if(tag == "__Boulet_Chaine30") 
		{return false;}
	 if(tag == "__Boulet_Chaine31") 
		{return false;}
	 if(tag == "__Boulet_Chaine32") 
		{return false;}
	 
	 if(tag == "__Marteau") 
		{return false;}
     
	 return true;  
    }
    /////////////////////////////////////////////////////////////////
	public bool checkWorldIsStabilized(float tol){ 
       
	    // Counts rigidbody colliders inside the play area and how many of them are nearly still;
	    // the world counts as settled only when both counts match.
	    int   inArea = 0;
		int   atRest = 0;
		
		
		foreach (var a in (Collider2D[])FindObjectsOfType(typeof(Collider2D)))
	    {
			if (a != null && a.rigidbody2D != null) {
			     if(TagsCheck(a.name)){
				 
			     // Only bodies with -8.8 < x < 4.3 and y > -2.5 are counted; bodies elsewhere
			     // never delay the end of the level.
			     if(a.transform.position.x > -8.8f)
				 if(a.transform.position.x < 4.3f) 
				 if(a.transform.position.y > -2.5f)
				 {
			      inArea =  inArea + 1;
			      // tol is compared with the squared speed, so the 0.025 passed by Update means a
			      // speed below about 0.158 units per second.
			      if (a.rigidbody2D.velocity.sqrMagnitude < tol) {
				     atRest =  atRest + 1;
			      }
			     }
			     }
			} 
	    }
		
		 // Each frame something is still moving, the end timer is pushed back to the full
		 // WaitingTiming, so the level only ends after that many seconds of calm.
		 if (atRest!=inArea) {
		   Waiting_endgame      = WaitingTiming;
		 }
			
		// With no counted bodies both counts are 0, so an empty area reports settled.
		return (atRest==inArea);
	}
	 ///////////////////////////////////////////////////////////////////
	void Awake () {
		// Fetched here as well as in Start so the replay branch below can set their state before
		// the first frame.
		cameraAnimator = camera.GetComponent<Animator>();
		cameraBisAnimator = cameraBis.GetComponent<Animator>();
		
		// On a replay the camera animators jump straight to their idle state, and the flag is
		// cleared so the next load plays normally.
		if(GameGlobal.FlagReplayInGame==1){
		 cameraAnimator.Play("InGameCameraIDLE");
		 cameraBisAnimator.Play("InGameCameraIDLE");
		 GameGlobal.FlagReplayInGame = 0;
		}
	}
	///////////////////////////////////////////////////////////////////
	void Start () {
		// Shows the stored high score and the 1-based level number, because CurrentLevel is a
		// 0-based index.
		GameGlobal.VSChangeText("GUI_BestScore",GameGlobal.LevelHighScore[(GameGlobal.CurrentLevel)].ToString());
		GameGlobal.VSChangeText("GUI_LevelShow",""+(GameGlobal.CurrentLevel+1));
		
		FlagAllOkFirst = 0;
		// Level state is loaded before the goal text below reads InGameTotalCans and
		// LevelValue.BestScore.
		LevelValue.Load_Level_State();
		
		Scene_count = Scene_count + 1;
		
		// Caches every animator that Update writes each frame; Update needs these assigned before
		// it runs.
		cameraAnimator = camera.GetComponent<Animator>();
		guiAnimator = cameraGUI.GetComponent<Animator>();
		cameraBisAnimator = cameraBis.GetComponent<Animator>();
		luckyWinAnimator = LuckyWinAnimation.GetComponent<Animator>();
		ballsAnimator = InGameBalls.GetComponent<Animator>();
		statusAnimator = StatusChange.GetComponent<Animator>();
		luckyLoseAnimator = LuckyLoseAnimation.GetComponent<Animator>();
		starsAnimator = Final3Stars.GetComponent<Animator>();
		// Copies the instance prefabs into the static fields used by ExplodeAnimation and
		// startExplosion.
		ParticleShoot = BallShoot;
		ParticleExamples = BallShootHit;
		ParticleExplosion = CanExplosionAnm;
		ParticleFlames = Flames;
		ExternCamera = camera;
		ParticleBottle = BottleBreak;
		ParticleBottleRed = BottleBreakRed;
		ParticleBottleYellow = BottleBreakYellow;
		ParticleBottleNoDebris = BottleBreakNoDebris;
		ParticleBottleGlasses = BottleBreakGlasses;
		
		// Writes the can target into the goal text in each of the five language variants.
		var goal = InGameTotalCans.ToString();
		ChangeLanguage.VsChangeTextMulti(
			"GUI_Can_Goal",
			"Renverse " + goal,
			"Knock down " + goal,
			"Wirf " + goal,
			"Tira " + goal,
			"Rovescia " + goal);
		
		GameGlobal.VSChangeText("GUI_dev_score_text",LevelValue.BestScore.ToString());
		GameGlobal.VSChangeText("GUI_dev_score_text2",LevelValue.BestScore.ToString());
		GameGlobal.VSChangeText("GUI_dev_score_text3",LevelValue.BestScore.ToString());
		
		GameGlobal.VSChangeText("GUI_Can_BonusBall","");
		// By default only the can goal shows; the level checks below add the totem goal, or swap
		// to it alone.
		GoalCan.SetActive(true);
		GoalTotem.SetActive(false);
		if(GameGlobal.CurrentLevel==7)
		{
		GoalCan.SetActive(true);
		GoalTotem.SetActive(true);
		}
		if(GameGlobal.CurrentLevel==12)
		{
		GoalCan.SetActive(true);
		GoalTotem.SetActive(true);
		}
		if(GameGlobal.CurrentLevel==17)
		{
		GoalCan.SetActive(true);
		GoalTotem.SetActive(true);
		}
		// On these levels the totem replaces the can goal and is moved to a fixed spot.
		if(GameGlobal.CurrentLevel==36)
		{
		GoalCan.SetActive(false);
		GoalTotem.SetActive(true);
		GoalTotem.transform.position = new Vector3(-28.19f,4.53f,0.0f); 
		}
		if(GameGlobal.CurrentLevel==39)
		{
		GoalCan.SetActive(false);
		GoalTotem.SetActive(true);
		GoalTotem.transform.position = new Vector3(-28.19f,4.53f,0.0f); 
		}
		if(GameGlobal.CurrentLevel==53)
		{
		GoalCan.SetActive(false);
		GoalTotem.SetActive(true);
		GoalTotem.transform.position = new Vector3(-28.19f,4.53f,0.0f); 
		}
		if(GameGlobal.CurrentLevel==60)
		{
		GoalCan.SetActive(false);
		GoalTotem.SetActive(true);
		GoalTotem.transform.position = new Vector3(-28.19f,4.53f,0.0f); 
		}
		if(GameGlobal.CurrentLevel==71)
		{
		GoalCan.SetActive(true);
		GoalTotem.SetActive(true);
		}
		if(GameGlobal.CurrentLevel==78)
		{
		GoalCan.SetActive(false);
		GoalTotem.SetActive(true);
		GoalTotem.transform.position = new Vector3(-28.19f,4.53f,0.0f); 
		}
	    
	}
	///////////////////////////////////////////////////////////////////
	public static void ExplodeAnimation(float anm, Vector3 pos) {
      // anm picks one effect: values 1 to 6 spawn the matching prefab at pos, and any other value
      // does nothing.
      if(anm==1.0)
	  {
      GameObject bottle = (GameObject)Instantiate(ParticleBottle, pos, Quaternion.identity); 
      bottle.SetActive(true); 
	  }
	  
	  if(anm==2.0)
	  {
      GameObject bottleRed = (GameObject)Instantiate(ParticleBottleRed, pos, Quaternion.identity); 
      bottleRed.SetActive(true); 
	  }
	  
	  if(anm==3.0)
	  {
      GameObject bottleYellow = (GameObject)Instantiate(ParticleBottleYellow, pos, Quaternion.identity); 
      bottleYellow.SetActive(true); 
	  }
	  
	  if(anm==4.0)
	  {
      GameObject explosion = (GameObject)Instantiate(ParticleExplosion, pos, Quaternion.identity); 
      explosion.SetActive(true); 
	  
	  Collider2D[] hitColliders;
      // Only effect 4 also pushes bodies: every rigidbody within 1.5 units gets force 1250 away
      // from pos, and the camera shakes once per body found.
      hitColliders = Physics2D.OverlapCircleAll(new Vector2(pos.x,pos.y), 1.5f);
      foreach (var hitCollider in hitColliders) 
        {if (hitCollider != null && hitCollider.rigidbody2D != null) {
		CameraShake.Shake();
        hitCollider.rigidbody2D.AddExplosionForce(1250.0f,new Vector2(pos.x,pos.y),0.2f);} }
		
	  }
	  
	  if(anm==5.0)
	  {
      GameObject bottleNoDebris = (GameObject)Instantiate(ParticleBottleNoDebris, pos, Quaternion.identity); 
      bottleNoDebris.SetActive(true); 
	  }
	  
	  if(anm==6.0)
	  {
      GameObject glasses = (GameObject)Instantiate(ParticleBottleGlasses, pos, Quaternion.identity); 
      glasses.SetActive(true); 
	  }
	  
	}
	///////////////////////////////////////////////////////////////////
	public static void startExplosion (float power, Vector3 position, float radius) {
	
	  // Resolves a shot in up to three passes. The first pass breaks tagged targets within radius,
	  // the second pushes bodies and may unhinge one joint, and the third frees chain links when a
	  // joint broke.
	  Collider2D[] hitColliders;
      hitColliders       = Physics2D.OverlapCircleAll (position, radius);
	  int dynamiteHit    = 0;
	  float wideBlast    = 0;
	  int once           = 0;
	  
	  // Only MeshDynamiteValue is reset, so the stored maximum is per call; MeshDynamite is set
	  // here but never cleared.
	  MeshDynamiteValue  = 0;
	  
      foreach (var hitCollider in hitColliders) 
        {if (hitCollider != null && hitCollider.rigidbody2D != null) {
	    
		
		 // Each breakable tag destroys its object, spawns the matching effect at its position and
		 // plays a sound, and each also resets wideBlast to 0.
		 if(hitCollider.tag =="CanBottle")
		  {wideBlast = 0;
		    // Destroy takes effect after the current frame's update, so reading
		    // hitCollider.transform.position on the next line still works.
		    Destroy (hitCollider.gameObject);
			GameObject particle = (GameObject)Instantiate(ParticleBottle, hitCollider.transform.position, Quaternion.identity); 
			particle.SetActive(true); 
			SoundFX.PlaySound(4);
		  }
		  if(hitCollider.tag =="CanBottleRed")
		  {wideBlast = 0;
			Destroy (hitCollider.gameObject);
			GameObject particle = (GameObject)Instantiate(ParticleBottleRed, hitCollider.transform.position, Quaternion.identity); 
			particle.SetActive(true);  
			SoundFX.PlaySound(5);
		  }
		  if(hitCollider.tag =="CanBottleYellow")
		  {wideBlast = 0;
			Destroy (hitCollider.gameObject);
			GameObject particle = (GameObject)Instantiate(ParticleBottleYellow, hitCollider.transform.position, Quaternion.identity); 
			particle.SetActive(true);  
			SoundFX.PlaySound(4);
		  }
		  if(hitCollider.tag =="CanBottle_SansDebris")
		  {wideBlast = 0;
		    Destroy (hitCollider.gameObject);
			GameObject particle = (GameObject)Instantiate(ParticleBottleNoDebris, hitCollider.transform.position, Quaternion.identity); 
			particle.SetActive(true); 
			SoundFX.PlaySound(5);
		  }
		  
		  // wideBlast keeps the value from the last tagged target in the order returned, so a
		  // bottle listed after an explosive can cancels the wider blast.
		  if(hitCollider.tag =="CanExplose"){
		    wideBlast = 1;
			Destroy (hitCollider.gameObject);
			GameObject particle = (GameObject)Instantiate(ParticleExplosion, hitCollider.transform.position, Quaternion.identity); 
			particle.SetActive(true); 
			SoundFX.PlaySound(3);
		  }
		  
		  if(hitCollider.tag =="Glasses")
		  {wideBlast = 0;
		    Destroy (hitCollider.gameObject);
			GameObject particle = (GameObject)Instantiate(ParticleBottleGlasses, hitCollider.transform.position, Quaternion.identity); 
			particle.SetActive(true); 
			SoundFX.PlaySound(4);
		  }
		  
		  // A MeshDynamite target keeps the highest NodePos seen. Any hit sets dynamiteHit, which
		  // skips both later passes.
		  if(hitCollider.tag =="MeshDynamite"){
		  InGameMesh mesh_ = (InGameMesh) hitCollider.GetComponent("InGameMesh");
		  if(mesh_.NodePos > MeshDynamiteValue) {
		   MeshDynamiteValue = mesh_.NodePos; 
		   MeshDynamite = 1;
		   
		   MeshDynamitePosition = hitCollider.transform.position;
		   MeshDynamiteSize     = hitCollider.transform.lossyScale;
		  }
		  // The once guard ensures dynamiteHit is set a single time per call.
		  if(once == 0) {dynamiteHit = 1; once = 1;}
		  }
		  
		 }}
		 
		 once=0;
		 if(dynamiteHit==0){
		 bool jointBroken = false;
		 Collider2D[] hitColliders2;
         // An exploding can widens the search by 1 unit.
         hitColliders2      = Physics2D.OverlapCircleAll (position, radius + wideBlast);
	     foreach (var hitCollider2 in hitColliders2) 
           {if (hitCollider2 != null && hitCollider2.rigidbody2D != null) {
		
		   CameraShake.Shake();
		    // At most one HingeJoint2D is disabled per shot, the first one found whose root is not
		    // tagged DontBreak.
		    if(hitCollider2.transform.root.tag != "DontBreak"){
		       HingeJoint2D myJoint = hitCollider2.GetComponent<HingeJoint2D>();
		         if (myJoint != null) {
			      if(once==0){
			      myJoint.enabled = false;
			      jointBroken = true;
			      once=1;
			      }
			     }
			 }
			 
			 if(hitCollider2.transform.root.tag != "DontTouchHere"){
			 // The push is divided by 1 + 3·wideBlast. Example: power 1000 and radius 2 with an
			 // exploding can hit searches radius 3 but applies force 250 with radius 0.5; bodies
			 // under a DontTouchHere root are not pushed.
			 hitCollider2.rigidbody2D.AddExplosionForce(power/(1.0f + (wideBlast*3.0f)), position, radius/(1.0f + (wideBlast*3.0f)));
			 }
			
		    }}
			
		   // When a joint broke, every ChaineX-tagged collider within radius + wideBlast + 0.2 has
		   // its HingeJoint2D disabled, so the whole chain falls.
		   if(jointBroken){
		   Collider2D[] hitColliders3;
           hitColliders3      = Physics2D.OverlapCircleAll (position, radius + wideBlast + 0.2f);
	       foreach (var hitCollider3 in hitColliders3) {
		    if(hitCollider3.tag =="ChaineX"){
			 HingeJoint2D myJoint = hitCollider3.GetComponent<HingeJoint2D>();
			 myJoint.enabled = false;
		  }
		 }
		 }}
		
	}
	 ///////////////////////////////////////////////////////////////////
	void pausePhysic(int pausa){
	 // Called every frame with Pause. pauseCnt makes the snapshot happen only on the first paused
	 // frame and the restore only on the first unpaused frame after it.
	 if (pausa == 1){
			if (pauseCnt == 0){
				allObjects = FindObjectsOfType(typeof(Rigidbody2D));
				pauseVelocity      = new Vector2[allObjects.Length];
				pauseAngularVelocity = new float[allObjects.Length];
				int cnt = 0;
				foreach(Rigidbody2D rb in allObjects){
					pauseVelocity[cnt] = rb.velocity;
					pauseAngularVelocity[cnt] = rb.angularVelocity;
					rb.Sleep();
					cnt++;
				}
				pauseCnt++;
			} 
		} else {
			// Restores each saved velocity to the body at the same index and wakes it.
			if (pauseCnt == 1){
				int cnt2 = 0;
				if(allObjects != null) {
				foreach(Rigidbody2D rb2 in allObjects){
					rb2.velocity = pauseVelocity[cnt2];
					rb2.angularVelocity = pauseAngularVelocity[cnt2];
					rb2.WakeUp();
					cnt2++;
				}
				pauseCnt = 0;
		     }
	     }
	 }
	 }
	 ///////////////////////////////////////////////////////////////////
	void Update () {
	 //game is finished
	
	 pausePhysic(Pause);
	 // With no balls left, the level counts as finished only once the end timer has run out, and
	 // any motion found by checkWorldIsStabilized resets that timer first.
	 int gameFinished = 0;
	 if (LevelValue.balls==0) {
		if (checkWorldIsStabilized(0.025f)==false && Waiting_endgame>0){ gameFinished = 0; }
		else if (Waiting_endgame <= 0){ gameFinished = 1;}
	 }
	
	 if (Pause == 0) {
	 
	 // The timer only runs while unpaused, so a pause also holds off the end of the level.
	 Waiting_endgame = Waiting_endgame-Time.deltaTime;
	// Everything below, including taking shots, waits until the timer has reached zero.
	if (Waiting_endgame <= 0) {
	
	 if (change_ontime == 0) {
	 waiting+=Time.deltaTime;
	 // Three seconds after the timer expires, the status animation resets and the "your turn" text
	 // returns; change_ontime stops it from repeating until the next shot.
	 if (waiting>3) {
	 statusAnimator.SetInteger("StatusGame", 0);
	 ChangeLanguage.VsChangeTextMulti(
		"GUI_Can_Status",
		"c'est à toi cowboy",
		"your turn, cowboy",
		"Du bist dran, Cowboy",
		"adelante, cowboy",
		"tocca a te cowboy");
		waiting = 0;change_ontime = 1;}
	 }
	 
	 // Out of balls with the world settled and cans still standing: AllCanOkFlag becomes 2, which
	 // also stops the input block below, and the timer gets 2 more seconds.
	 if (AllCanOkFlag == 0 && gameFinished == 1) { if (LevelValue.balls == 0) { Waiting_endgame = 2;  } }
	 if (AllCanOkFlag == 0 && gameFinished == 1) { if (LevelValue.balls == 0) { AllCanOkFlag = 2; } }
	 
	if (AllCanOkFlag == 0) {
	 
	 
	 // A separate countdown gates clicks; nothing in this script sets waiting_pause, so it only
	 // delays input when something else has.
	 waiting_pause = waiting_pause-Time.deltaTime;
	 if (waiting_pause <= 0) {	
	
	bool clicked = Input.GetMouseButtonDown(0);
	Vector3 p = camera.ScreenToViewportPoint(Input.mousePosition);
	
	// Clicks in the top-right of the viewport, x ≥ 0.7 and y ≥ 0.863, are dropped.
	if(p.x >= 0.700f && p.x <= 1.000f && p.y >= 0.863f && p.y <= 1.000f) 
	{
		clicked = false;
		
	}
	
	if(clicked) { 
	 
	 int mouseFlag = 0;//if 1 mouse click not OK
	 Vector3 screenPoint  = Input.mousePosition;
	 // The screen point's z becomes the distance from the camera to the z = 0 plane, for a camera
	 // placed at negative z, so the world point lands on the play plane.
	 screenPoint.z        = -camera.transform.position.z;
	 Vector3 jump_point = camera.ScreenToWorldPoint(screenPoint);
	 
	 // A click over any DontTouchHere collider is refused: no ball is spent and no shot fires.
	 foreach (var a in (Collider2D[])FindObjectsOfType(typeof(Collider2D)))
	  {if (a.tag == "DontTouchHere") {
	  if(a.OverlapPoint(new Vector2(jump_point.x, jump_point.y))) {mouseFlag = 1;}
	  }             
	  }
	 
	
	  if(mouseFlag == 0) { //mouse click
	   SoundFX.PlaySound(1);
	   statusAnimator.SetInteger("StatusGame", 1);
	   
	   change_ontime = 0;
	   GameGlobal.VSChangeText("GUI_Can_Status","...");
	   // Sets the next shot delay to 0.5 s. If the ball count was already 0 before this shot, it
	   // uses WaitingTiming instead.
	   Waiting_endgame    = 0.5f;
		   if (LevelValue.balls == 0)
		      {Waiting_endgame      = WaitingTiming;}
	   GameObject shot = (GameObject)Instantiate(ParticleShoot, jump_point, Quaternion.identity); 
	   shot.SetActive(true); 
	   
	   //winchester - double Beretta
	   if(LevelValue.winchesterOk==1){
	   GameObject shotLeft = (GameObject)Instantiate(ParticleShoot, new Vector3(jump_point.x-0.8f,jump_point.y,jump_point.z), Quaternion.identity); 
	   shotLeft.SetActive(true); 
	   GameObject shotDown = (GameObject)Instantiate(ParticleShoot, new Vector3(jump_point.x,jump_point.y-0.8f,jump_point.z), Quaternion.identity); 
	   shotDown.SetActive(true); 
	   GameObject shotUpRight = (GameObject)Instantiate(ParticleShoot, new Vector3(jump_point.x+0.8f,jump_point.y+0.8f,jump_point.z), Quaternion.identity); 
	   shotUpRight.SetActive(true); 
	   GameObject shotUp = (GameObject)Instantiate(ParticleShoot, new Vector3(jump_point.x,jump_point.y+0.8f,jump_point.z), Quaternion.identity); 
	   shotUp.SetActive(true); 
	   }
	   

	  // Uses the level's gun force and radius.
	  startExplosion (LevelValue.GameGunForce, jump_point, LevelValue.GameGunRadius);
      LevelValue.balls--;
	  // Clamps the count so it never drops below zero.
	  if (LevelValue.balls < 0) {
	   LevelValue.balls = 0;
	  }
	  // GameObject.Find only returns active objects, so after the first shot hides it, later
	  // lookups return null and the null check skips them.
	  var extraBalls = GameObject.Find("GUI_Extraballs");
      if(extraBalls!=null) extraBalls.SetActive(false);
      }
	}
	
	}}
	  }
	 } 
	 
	 
	  // TutorialCan is cleared once balls are gone and the end timer is under 3 seconds.
	  if( LevelValue.balls == 0)
	    {	
	     if( Waiting_endgame < 3 )
		     {
		      TutorialCan = 0;
		     }
		}

	  // Animator parameters are pushed every frame, paused or not, so the animations follow
	  // AllCanOkFlag, Pause and the ball count directly.
	  cameraAnimator.SetInteger("WinGame", AllCanOkFlag);
	  guiAnimator.SetInteger("PauseGUI", Pause);
	  guiAnimator.SetInteger("WinGameGUI", AllCanOkFlag);
	  cameraBisAnimator.SetInteger("WinGame", AllCanOkFlag);
	  luckyWinAnimator.SetInteger("AnimLoose", AllCanOkFlag);
	  ballsAnimator.SetInteger("InGameBalls", LevelValue.balls);
	  luckyLoseAnimator.SetInteger("LuckyLooseVal", AllCanOkFlag);
	  
	  if (AllCanOkFlag == 1) {
	   // The win block runs only on the first frame AllCanOkFlag is 1.
	   if (FlagAllOkFirst == 0) {
	    FlagAllOkFirst = 1;
	    
	     GameGlobal.CurrentLevelStars = 0;
		
		   // Stars depend on InGameTouchedCan compared with LevelValue.BestScore, and each higher
		   // band overrides the last. Example with BestScore 8000: a score of 7000 gives 1 star,
		   // 7500 gives 2, 8000 or more gives 3, and under 7000 gives 0.
		   if (InGameTouchedCan >= LevelValue.BestScore - 1000) 
		   {GameGlobal.CurrentLevelStars = 1; 
		    starsAnimator.SetInteger("WinStars", 1);
			}
		    if (InGameTouchedCan >= LevelValue.BestScore - 500) 
		   {GameGlobal.CurrentLevelStars = 2;
		   starsAnimator.SetInteger("WinStars", 2);		   
		   }

           if (InGameTouchedCan >= LevelValue.BestScore) 
		   {GameGlobal.CurrentLevelStars = 3;
       	    starsAnimator.SetInteger("WinStars", 3);
			}
		
		 // A tie also rewrites the stored high score, with the same value.
		 if ( InGameTouchedCan >= GameGlobal.LevelHighScore[(GameGlobal.CurrentLevel)]) {
		    GameGlobal.LevelHighScore[(GameGlobal.CurrentLevel)] = InGameTouchedCan;
		 }
		 
		 GameGlobal.LevelStars[(GameGlobal.CurrentLevel)] = GameGlobal.CurrentLevelStars;
		 // CurrentLevel goes up and is clamped to 100, LevelMaxReach is raised, and CurrentLevel
		 // is restored. Example: level 4 with LevelMaxReach 3 leaves LevelMaxReach 4 and
		 // CurrentLevel 4.
		 GameGlobal.CurrentLevel++;
		 
		
		 
	     if( GameGlobal.CurrentLevel > 100 ) {
		    GameGlobal.CurrentLevel = 100;	
		 }
		   
		 if ( (GameGlobal.CurrentLevel-1) > (GameGlobal.LevelMaxReach-1) ) {
		     GameGlobal.LevelMaxReach = (GameGlobal.CurrentLevel-1);
		 }
		 
		 GameGlobal.CurrentLevel--;
		 // Progress is saved once, after the high score, stars and LevelMaxReach have been
		 // updated.
		 GameGlobal.SaveProgress();
		 
	   }
	  }
	 
	  // When all cans are down, each ball left adds 1000 points, for 1 to 5 balls, and 0 or more
	  // than 5 adds nothing. Setting the flag here means stars are worked out on the next frame,
	  // with the bonus already counted.
	  if (AllCanOkFlag == 0) {
	   if (InGameReversedCans == InGameTotalCans) {	    
		if ( LevelValue.balls == 5) {
			InGameTouchedCan = InGameTouchedCan + 5000;
			GameGlobal.VSChangeText("GUI_Can_BonusBall","+5000");
		}
		if ( LevelValue.balls == 4) {
			InGameTouchedCan = InGameTouchedCan + 4000;
			GameGlobal.VSChangeText("GUI_Can_BonusBall","+4000");
		}
		if ( LevelValue.balls == 3) {
			InGameTouchedCan = InGameTouchedCan + 3000;
			GameGlobal.VSChangeText("GUI_Can_BonusBall","+3000");
		}
		if ( LevelValue.balls == 2) {
			InGameTouchedCan = InGameTouchedCan + 2000;
			GameGlobal.VSChangeText("GUI_Can_BonusBall","+2000");
		}
		if ( LevelValue.balls == 1) {
			 InGameTouchedCan = InGameTouchedCan + 1000;
			 GameGlobal.VSChangeText("GUI_Can_BonusBall","+1000");
		}
		
		AllCanOkFlag = 1;
	   }
	  }
	  
	}
}
