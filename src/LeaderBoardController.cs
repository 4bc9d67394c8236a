using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LeaderBoardController : MonoBehaviour 
{
	//modo leaderboard

	void OnMouseOver()
	{
		if (Input.GetMouseButtonUp(0))
		{
			if(Social.localUser.authenticated)
			{
				setLeaderboardsAndShow();
			}
			else
			{
				Social.localUser.Authenticate ((bool success) => 
					{
						if (success)
						{
							EstadoJuego.estadoJuego.UserLogged = true;
							EstadoJuego.estadoJuego.Guardar();
							// Lets AchivController send its pending achievements after this
							// sign-in.
							NotificationCenter.DefaultCenter().PostNotification(this, "SocialLocalUserAuthenticated");
							setLeaderboardsAndShow();
						}
					});            
			}   
		}
	}

	void setLeaderboardsAndShow()
	{
		// Al enviar la puntuación no ponemos callback, para que se pueda hacer en background.
		// El único callback que queda, que nos interesa, es el que muestra la ventana con el ránking del juego.
		Social.ReportScore(EstadoJuego.estadoJuego.maxScoreNormalMode, "LEADERBOARD_NORMAL_MODE_ID", null);
		// Only this report opens the ranking screen, and only when it succeeds.
		Social.ReportScore(EstadoJuego.estadoJuego.maxScoreExpertMode, "LEADERBOARD_EXPERT_MODE_ID",
			(bool success) => {
				if(success) {
					Social.ShowLeaderboardUI();
				}
			});
	}
}
