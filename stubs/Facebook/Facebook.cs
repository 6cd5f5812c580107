// Stand-in for the Facebook Android plugin's Graph API (Facebook.instance.graphRequest): answers at once from a small
// local profile (Facebook.pProfile), as the JSON text the Graph API would send.
using System;
using System.Collections.Generic;
using System.Text.Json;

// One Facebook user as the stand-in keeps it.
public class FacebookUser
{
	public string id;
	public string name;
	public string email;
	public string pictureUrl;
	public int score;
}

// The signed-in player, the friends who play the game and the friends who could be invited.
public class FacebookProfile
{
	public FacebookUser pMe = new FacebookUser { id = "100000000000001", name = "Local Player", email = "player@example.com", pictureUrl = "http://127.0.0.1/picture/100000000000001.png", score = 0 };
	public List<FacebookUser> pFriends = new List<FacebookUser>
	{
		new FacebookUser { id = "100000000000002", name = "Friend One", pictureUrl = "http://127.0.0.1/picture/100000000000002.png", score = 120 },
		new FacebookUser { id = "100000000000003", name = "Friend Two", pictureUrl = "http://127.0.0.1/picture/100000000000003.png", score = 80 },
	};
	public List<FacebookUser> pInvitableFriends = new List<FacebookUser>
	{
		new FacebookUser { id = "invite_token_1", name = "Invitable One", pictureUrl = "http://127.0.0.1/picture/invite_1.png" },
		new FacebookUser { id = "invite_token_2", name = "Invitable Two", pictureUrl = "http://127.0.0.1/picture/invite_2.png" },
		new FacebookUser { id = "invite_token_3", name = "Invitable Three", pictureUrl = "http://127.0.0.1/picture/invite_3.png" },
	};
}

public class Facebook
{
	// The profile the answers come from; the player or a test may replace it.
	public static FacebookProfile pProfile = new FacebookProfile();

	static readonly Facebook s_pInstance = new Facebook();
	public static Facebook instance { get { return s_pInstance; } }

	public void graphRequest(string graphPath, Action<string, object> completionHandler)
	{
		graphRequest(graphPath, "GET", null, completionHandler);
	}

	// The handler gets (error, result): error is null on success and result is the reply's JSON text.
	public void graphRequest(string graphPath, string httpMethod, Dictionary<string, object> parameters, Action<string, object> completionHandler)
	{
		if (FacebookAndroid.isSessionValid() == false)
		{
			completionHandler("no open session", null);
			return;
		}

		string sPath = graphPath.Split('?')[0];
		object pReply = null;
		if (httpMethod == "POST")
		{
			// A posted score is kept as the player's score; a photo is only acknowledged.
			if (sPath == "me/scores")
				pProfile.pMe.score = Convert.ToInt32(parameters["score"]);
			pReply = new { id = pProfile.pMe.id + "_" + sPath.Replace('/', '_') };
		}
		else if (sPath == "me")
			pReply = UserJson(pProfile.pMe);
		else if (sPath == "me/friends")
			pReply = new { data = pProfile.pFriends.ConvertAll(UserJson) };
		else if (sPath == "me/invitable_friends")
			pReply = new { data = pProfile.pInvitableFriends.ConvertAll(UserJson) };

		if (pReply == null)
			completionHandler("unknown graph path: " + graphPath, null);
		else
			completionHandler(null, JsonSerializer.Serialize(pReply));
	}

	// The shape of a Graph API user with its picture and scores.
	static object UserJson(FacebookUser pUser)
	{
		return new
		{
			id = pUser.id,
			name = pUser.name,
			email = pUser.email ?? "",
			picture = new { data = new { url = pUser.pictureUrl, is_silhouette = false } },
			scores = new { data = new[] { new { score = pUser.score } } },
		};
	}
}
