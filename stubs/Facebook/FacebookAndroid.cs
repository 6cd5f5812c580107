// Stand-in for the Facebook Android plugin: no sign-in service here; login, permission requests and dialogs answer at once
// through FacebookManager's events, succeeding unless a test sets sLoginError.
using System;
using System.Collections.Generic;

public enum FacebookSessionDefaultAudience
{
	NONE,
	ONLY_ME,
	FRIENDS,
	EVERYONE
}

// The plugin's answers: the session opened (after a login or a permission request), the login failed, a dialog completed.
public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action<Dictionary<string, string>> dialogCompletedEvent;

	internal static void OpenSession()
	{
		if (FacebookAndroid.sLoginError != null)
		{
			FacebookAndroid.bSessionValid = false;
			if (loginFailedEvent != null) loginFailedEvent(FacebookAndroid.sLoginError);
			return;
		}
		FacebookAndroid.bSessionValid = true;
		if (sessionOpenedEvent != null) sessionOpenedEvent();
	}

	internal static void CompleteDialog(Dictionary<string, string> dicResult)
	{
		if (dialogCompletedEvent != null) dialogCompletedEvent(dicResult);
	}
}

public static class FacebookAndroid
{
	// Set by a test to make every login and permission request fail with this error; null means they succeed.
	public static string sLoginError = null;
	internal static bool bSessionValid = false;

	public static void init(bool printDebugLogs) { }

	public static void login() { FacebookManager.OpenSession(); }
	public static void loginWithReadPermissions(string[] permissions) { FacebookManager.OpenSession(); }
	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience defaultAudience) { FacebookManager.OpenSession(); }

	public static bool isSessionValid() { return bSessionValid; }
	public static void logout() { bSessionValid = false; }

	// A dialog completes at once, answering with the parameters it was given (an apprequest's "to" among them).
	public static void showDialog(string dialogType, Dictionary<string, string> parameters)
	{
		FacebookManager.CompleteDialog(new Dictionary<string, string>(parameters));
	}
}
