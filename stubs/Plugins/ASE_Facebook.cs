// Stand-in for the Facebook plugin (ASE_Facebook): a plain sign-in stand-in that reaches no
// server. It logs what it would send; a login gives a local user id until the logout.
using UnityEngine;

public static class ASE_Facebook
{
	private static bool s_connected;
	private static string s_userId = string.Empty;

	public static bool IsConnected() { return s_connected; }
	public static string GetUserId() { return s_userId; }

	public static void Connect(string appId)
	{
		Debug.Log("Facebook: connect " + appId);
		s_connected = true;
	}

	public static void LoginWithPublishPermissions(string[] permissions)
	{
		Debug.Log("Facebook: login asking " + string.Join(",", permissions));
		s_userId = "local-user";
	}

	public static void Logout()
	{
		Debug.Log("Facebook: logout");
		s_userId = string.Empty;
	}

	public static void InviteFriends(string title, string message, string data)
	{
		Debug.Log("Facebook: invite " + title + ": " + message);
	}

	public static void Publish(string name, string caption, string description, string link, string picture)
	{
		Debug.Log("Facebook: publish " + name + " " + link);
	}
}
