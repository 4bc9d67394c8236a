/*
 * Keeps seven achievement flags, each marking an achievement that was earned but whose report to
 * the social platform has not yet succeeded, and stores them in a binary file under
 * persistentDataPath. A LevelCompleted notification makes LevelCompleted check the selected level,
 * lives and mode and report the matching achievements. A failed report sets that flag and saves it
 * at once. On SocialLocalUserAuthenticated, which is either posted by another component or called
 * directly after a sign-in started by a click, the flags are reloaded and each set one is reported
 * again. A successful report clears that flag. Awake loads the file before Start subscribes to the
 * notifications.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;


public class AchivController : MonoBehaviour {

	/// <summary>
	/// Holds the shared instance that survives scene loads.
	/// </summary>
	private static AchivController achivControl;

	private string rutaArchivo;

	// Datos a guardar en archivo
	private bool NormalModeCompleted;
	/// <summary>
	/// A true value means the achievement is still waiting for a successful report.
	/// </summary>
	private bool ExperModeCompleted;
	private bool reach25_10;
	private bool reach50_15;
	private bool reach75_15;
	private bool reach50Normal;
	private bool reach50expert;

	/// <summary>
	/// Gates the click in OnMouseOver.
	/// </summary>
	public bool ShowAchivments;

	private void Awake()
	{
		this.rutaArchivo = Application.persistentDataPath + "/achivements.dat";

		// The first instance becomes the shared one. A later copy is destroyed, but Destroy takes
		// effect at the end of the frame, so that copy still runs Cargar.
		if(achivControl == null) 
		{
			achivControl = this;
			DontDestroyOnLoad(gameObject);

		}
		else if(achivControl != this)
		{
			Destroy(gameObject);
		}

		Cargar ();

	}

	void Start () 
	{
		// The notification names match the private LevelCompleted and SocialLocalUserAuthenticated
		// methods below.
		NotificationCenter.DefaultCenter ().AddObserver (this, "LevelCompleted");
		NotificationCenter.DefaultCenter ().AddObserver (this, "SocialLocalUserAuthenticated");
	}

	void OnMouseOver()
	{
		// Acts only when the left button is released over this object's collider and
		// ShowAchivments is set.
		if ((Input.GetMouseButtonUp(0)) && (ShowAchivments))
		{
			if(Social.localUser.authenticated)
			{
				Social.ShowAchievementsUI();
			}
			else
			{
				Social.localUser.Authenticate ((bool success) => 
					{
						if (success)
						{
							EstadoJuego.estadoJuego.UserLogged = true;
							EstadoJuego.estadoJuego.Guardar();
							// Calls the handler directly so pending flags are resent after this
							// sign-in. The handler never reads its notification argument, so null
							// is accepted.
							SocialLocalUserAuthenticated(null);
							Social.ShowAchievementsUI();

						}
					});            
			}  
		}
	}


		
	private void SocialLocalUserAuthenticated(Notification notification)
	{
		Debug.Log ("SocialLocalUserAuthenticated");

		// Reloads first, so that flags saved by failed-report callbacks are resent too.
		this.Cargar ();

		// Completa el modo normal
		if (this.NormalModeCompleted)
		{
			Social.ReportProgress ("ACHIEVEMENT_NORMAL_MODE_ID", 100.0f, 
				(bool success) => {

					// The flag stays set only if this report fails, so it is retried at the next
					// sign-in.
					NormalModeCompleted = !success;
				});
		}
		// Completa el modo expert
		if (this.ExperModeCompleted)
		{
			Social.ReportProgress ("ACHIEVEMENT_EXPERT_MODE_ID", 100.0f, 
				(bool success) => {
					ExperModeCompleted = !success;
				});
		}

		// Llego a la fase 25 con 10 vidas
		if (this.reach25_10)
		{
			Social.ReportProgress ("ACHIEVEMENT_REACH_25_10_ID", 100.0f, 
				(bool success) => {
					reach25_10 = !success;
				});
		}
		// Llega a la fase 25 con 10 vidas
		if (this.reach25_10)
		{
			Social.ReportProgress ("ACHIEVEMENT_REACH_25_10_ID", 100.0f, 
				(bool success) => {
					reach25_10 = !success;
				});
		}
		// Llega a la fase 50 con 15 vidas
		if (this.reach50_15)
		{
			Social.ReportProgress ("ACHIEVEMENT_REACH_50_15_ID", 100.0f, 
				(bool success) => {
					reach50_15 = !success;
				});
		}
		// Llega a la fase 75 con 15 vidas
		if (this.reach75_15)
		{
			Social.ReportProgress ("ACHIEVEMENT_REACH_75_15_ID", 100.0f, 
				(bool success) => {
					reach75_15 = !success;
					Debug.Log ("SocialLocalUserAuthenticated reach75_15 = " + (!success).ToString());
				});
		}
		// Llega a la fase 50 del norml con 15 vidas
		if (this.reach50Normal)
		{
			Social.ReportProgress ("ACHIEVEMENT_REACH_50_NORMAL_ID", 100.0f, 
				(bool success) => {
					reach50Normal = !success;
				});
		}
		// Llega a la fase 50 del expert con 15 vidas
		if (this.reach50expert)
		{
			Social.ReportProgress ("ACHIEVEMENT_REACH_50_EXPERT_ID", 100.0f, 
				(bool success) => {
					reach50expert = !success;
				});
		}

		// Saves the flags as they are now. A flag that a callback clears after this point is
		// written only by a later Guardar.
		Guardar ();

	}

	private void LevelCompleted(Notification notification)
	{
		Debug.Log ("LevelCompleted");


		// For example, with levelSelected 9, lifes 12 and normal mode, only
		// ACHIEVEMENT_REACH_50_NORMAL_ID is reported; the 50_15 report is skipped because 12 is
		// less than 15.
		if ( (EstadoJuego.estadoJuego.levelSelected == 4) && (EstadoJuego.estadoJuego.lifes >= 10))
		{
			// A failed report sets the flag and saves it at once, as the callback may run after the
			// Guardar call below; a success never clears it here. A pending flag stays until the
			// resend after sign-in.
			Social.ReportProgress ("ACHIEVEMENT_REACH_25_10_ID", 100.0f, 
				(bool success) => {
					if (!success)
					{
						this.reach25_10 = true;
						this.Guardar ();
					}
				});
		}
		if ( (EstadoJuego.estadoJuego.levelSelected == 9))
		{
			if (EstadoJuego.estadoJuego.lifes >= 15) 
			{
				Social.ReportProgress ("ACHIEVEMENT_REACH_50_15_ID", 100.0f, 
					(bool success) => {
						if (!success)
						{
							this.reach50_15 = true;
							this.Guardar ();
						}
					});
			}
			if (EstadoJuego.estadoJuego.modeGameSelected == Constants.MODE_GAME_NORMAL)
			{
				Social.ReportProgress ("ACHIEVEMENT_REACH_50_NORMAL_ID", 100.0f, 
				(bool success) => {
					if (!success)
					{
						this.reach50Normal = true;
						this.Guardar ();
					}
				});
			}
			else
			{
				Social.ReportProgress ("ACHIEVEMENT_REACH_50_EXPERT_ID", 100.0f, 
					(bool success) => {
						if (!success)
						{
							this.reach50expert = true;
							this.Guardar ();
						}
					});
			}
		}
		if ( (EstadoJuego.estadoJuego.levelSelected == 14) && (EstadoJuego.estadoJuego.lifes >= 15))
		{
			Social.ReportProgress ("ACHIEVEMENT_REACH_75_15_ID", 100.0f, 
				(bool success) => {
					if (!success)
					{
						this.reach75_15 = true;
						this.Guardar ();
					}
				});
		}
		// Fase 100 completada
		if ( (EstadoJuego.estadoJuego.levelSelected == 19))
		{
			// Completado modo normal
			if (EstadoJuego.estadoJuego.modeGameSelected == Constants.MODE_GAME_NORMAL)
			{
				Social.ReportProgress ("ACHIEVEMENT_NORMAL_MODE_ID", 100.0f, 
				(bool success) => {
					if (!success)
					{
						this.NormalModeCompleted = true;
						this.Guardar ();
					}
				});
			}
			else
			{
				Social.ReportProgress ("ACHIEVEMENT_EXPERT_MODE_ID", 100.0f, 
				(bool success) => {
					if (!success)
					{
						this.ExperModeCompleted = true;
						this.Guardar ();
					}
				});
			}
		}
		// Runs right after the reports are sent, whether or not any level matched.
		this.Guardar ();
	}

	// Empezamos a guardar los datos en fichero binario
	public void Guardar()
	{
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create replaces any existing file, so each save rewrites all seven flags.
		FileStream file = File.Create (rutaArchivo);

		DatosAGuardar datos = new DatosAGuardar ();

		datos.NormalModeCompleted = this.NormalModeCompleted;
		datos.ExperModeCompleted = this.ExperModeCompleted;
		datos.reach25_10 = this.reach25_10;
		datos.reach50_15 = this.reach50_15;
		datos.reach75_15 = this.reach75_15;
		datos.reach50Normal = this.reach50Normal;
		datos.reach50expert = this.reach50expert;

		bf.Serialize(file, datos);
		file.Close();

	}

	private void Cargar()
	{

		if (File.Exists (rutaArchivo)) 
		{
			BinaryFormatter bf = new BinaryFormatter ();
			// The binder rejects every type name except DatosAGuardar while reading.
			bf.Binder = new DatosBinder ();
			FileStream file = File.Open (rutaArchivo, FileMode.Open);
			DatosAGuardar datos = (DatosAGuardar)bf.Deserialize (file);
			this.NormalModeCompleted = datos.NormalModeCompleted;
			this.ExperModeCompleted = datos.ExperModeCompleted;
			this.reach25_10 = datos.reach25_10;
			this.reach50_15 = datos.reach50_15;
			this.reach75_15 = datos.reach75_15;
			this.reach50Normal = datos.reach50Normal;
			this.reach50expert = datos.reach50expert;
			file.Close ();
		} 
		else
		{
			this.NormalModeCompleted = false;
			this.ExperModeCompleted = false;
			this.reach25_10 = false;
			this.reach50_15 = false;
			this.reach75_15 = false;
			this.reach50Normal = false;
			this.reach50expert = false;
			// Writes the all-false state, so the file exists from the first run onward.
			this.Guardar ();
		}
	}

	// Clase auxiliar para guardar la info
	[System.Serializable]
	class DatosAGuardar
	{
		/// <summary>
		/// Guardar and Cargar copy these fields one by one, so a new flag must be added here and in
		/// both methods.
		/// </summary>
		public bool NormalModeCompleted;
		public bool ExperModeCompleted;
		public bool reach25_10;
		public bool reach50_15;
		public bool reach75_15;
		public bool reach50Normal;
		public bool reach50expert;
	}

	// Solo admite la clase auxiliar al leer el fichero
	class DatosBinder : SerializationBinder
	{
		public override System.Type BindToType(string assemblyName, string typeName)
		{
			// Matches the nested type's full name. Any other name throws, and that makes
			// Deserialize in Cargar fail.
			if (typeName == typeof(DatosAGuardar).FullName)
			{
				return typeof(DatosAGuardar);
			}
			throw new SerializationException("Tipo no permitido: " + typeName);
		}
	}
}
