/*
 * Keeps one social panel alive across scenes, connects at start if needed, and shows or hides the
 * invite and share buttons by whether a user id is present. The static methods act on the single
 * kept instance, so Awake must have run before they are called.
 */
using UnityEngine;

public class FacebookMenu : MonoBehaviour {
	//private static variable passed through scenes
	private static FacebookMenu m_instance = null;
	
	//what is the sprite to load for the profile pic
	public SpriteRenderer profileSprite;
	
	//button that invites friends, shown only when logged in
	public GameObject InviteBtn;
	
	//button that shares, shown only when logged in
	public GameObject ShareBtn;
	
	/// <summary>
	/// The first copy survives scene loads, and any later copy, such as one in a reloaded scene,
	/// destroys its whole object, so the static reference stays on the original.
	/// </summary>
	void Awake(){
		//Make sure we only have one of this object, if we dont, kill us
		if(m_instance == null){
			DontDestroyOnLoad(this);
			m_instance = this;
		}
		else Destroy(gameObject);	
	}
	
	void Start (){
		//when the scene loads, if we arent connected, do that now!
		if(!ASE_Facebook.IsConnected())
		{
			//connects to facebook using the facebook app id
			ASE_Facebook.Connect("YOUR_FACEBOOK_APP_ID");
		}
		
		// Runs right after Connect too, so the buttons reflect whatever user id is available at
		// this moment.
		UpdateAllButtons();
		
	}
	
	//hide or show the login/logout button
	//hide or show the invite button
	//hide or show the share button
	public static void UpdateAllButtons()
	{
		//the id of the logged in user, empty if nobody is logged in
		string user_id = ASE_Facebook.GetUserId();
		
		//if we are not logged in, or there is no user info, hide the buttons that need user info
		//and show the login button and apply the login string
		if(string.IsNullOrEmpty(user_id))
		{
			//dont show the invite button
			if(m_instance.InviteBtn != null) 
				m_instance.InviteBtn.SetActive(false);
			
			//dont show the share button
			if(m_instance.ShareBtn != null) 
				m_instance.ShareBtn.SetActive(false);
			
			GameGlobal.VSChangeText("GUI_Facebook_Login","Facebook\nLogin");
		}
		//if we are logged in, show the hidden buttons and swap the login text to logout
		else
		{
			//show the invite button
			if(m_instance.InviteBtn != null) 
				m_instance.InviteBtn.SetActive(true);
			
			//show the share button
			if(m_instance.ShareBtn != null) 
				m_instance.ShareBtn.SetActive(true);
			
			GameGlobal.VSChangeText("GUI_Facebook_Login","Facebook\nLogout");
		}
	}	
			
	//If we are logged in, log out, otherwise, log in
	public static void ToggleLoginLogout()
	{
		// Does nothing when not connected; when connected with no user id it logs in asking for
		// publish permission, otherwise it logs out.
		if(ASE_Facebook.IsConnected())
		{
			if(string.IsNullOrEmpty(ASE_Facebook.GetUserId()))
			{
				ASE_Facebook.LoginWithPublishPermissions(new string[]{"publish_actions"});
			}
			else
			{
				ASE_Facebook.Logout();
			}
		}
	}
	
	void Update (){
	}
}
