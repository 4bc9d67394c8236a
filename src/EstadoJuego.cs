using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

/// <summary>
/// The state of the game, one object kept across scenes. What must outlive the app, the sign-in
/// and both best scores, is saved to a file the way AchivController saves its flags.
/// </summary>
public class EstadoJuego : MonoBehaviour {

	public static EstadoJuego estadoJuego = null;

	public int levelSelected = 0;
	public int modeGameSelected = Constants.MODE_GAME_NORMAL;
	public int lifes = Constants.lifes;
	public int hearts = Constants.hearts;
	public int currentJump;
	public int currentScore;
	public int maxScoreNormalMode;
	public int maxScoreExpertMode;

	public bool pause;
	public bool playSound = true;
	public bool ShowAds = true;
	public bool UserLogged;
	public bool FPSSent;

	/// <summary>
	/// The fewest frames counted in any whole second so far; 0 until the first second is measured.
	/// </summary>
	public int lowFPS;

	private string rutaArchivo;
	private double tiempoMedido;
	private int framesMedidos;

	void Awake () {
		if (estadoJuego == null) {
			estadoJuego = this;
			DontDestroyOnLoad (gameObject);
		} else if (estadoJuego != this) {
			Destroy (gameObject);
			return;
		}

		rutaArchivo = Application.persistentDataPath + "/estadoJuego.dat";
		Cargar ();
	}

	void Update () {
		tiempoMedido += Time.deltaTime;
		framesMedidos++;
		if (tiempoMedido >= 1) {
			if (lowFPS == 0 || framesMedidos < lowFPS) {
				lowFPS = framesMedidos;
			}
			tiempoMedido -= 1;
			framesMedidos = 0;
		}
	}

	/// <summary>
	/// A new run after the world is won: best scores and sign-in stay.
	/// </summary>
	public void RestartGame () {
		levelSelected = 0;
		currentJump = 0;
		currentScore = 0;
		lifes = Constants.lifes;
		hearts = Constants.hearts;
		pause = false;
		FadeInScreen.windGame = false;
	}

	public void Guardar () {
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (rutaArchivo);

		DatosAGuardar datos = new DatosAGuardar ();
		datos.UserLogged = UserLogged;
		datos.maxScoreNormalMode = maxScoreNormalMode;
		datos.maxScoreExpertMode = maxScoreExpertMode;

		bf.Serialize (file, datos);
		file.Close ();
	}

	private void Cargar () {
		// Without a file the start values stand.
		if (File.Exists (rutaArchivo)) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new DatosBinder ();
			FileStream file = File.Open (rutaArchivo, FileMode.Open);
			DatosAGuardar datos = (DatosAGuardar)bf.Deserialize (file);
			file.Close ();

			UserLogged = datos.UserLogged;
			maxScoreNormalMode = datos.maxScoreNormalMode;
			maxScoreExpertMode = datos.maxScoreExpertMode;
		}
	}

	[System.Serializable]
	class DatosAGuardar {
		public bool UserLogged;
		public int maxScoreNormalMode;
		public int maxScoreExpertMode;
	}

	// Solo admite la clase auxiliar al leer el fichero
	class DatosBinder : SerializationBinder {
		public override System.Type BindToType (string assemblyName, string typeName) {
			if (typeName == typeof (DatosAGuardar).FullName) {
				return typeof (DatosAGuardar);
			}
			throw new SerializationException ("Tipo no permitido: " + typeName);
		}
	}
}
