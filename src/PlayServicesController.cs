/*
 * Activates Google Play Games in Awake, before Start uses Social. If EstadoJuego records a past
 * login, Start signs in again and posts SocialLocalUserAuthenticated, so pending achievements are
 * resent.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class PlayServicesController : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
	}
	
	void Start () {

		if(EstadoJuego.estadoJuego.UserLogged)
		{
			Social.localUser.Authenticate ((bool success) => 
				{
					if (success)
					{
						NotificationCenter.DefaultCenter().PostNotification(this, "SocialLocalUserAuthenticated");
															
					}
								});
		}
	}
}
