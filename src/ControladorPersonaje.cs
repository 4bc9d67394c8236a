using UnityEngine;

public class ControladorPersonaje : MonoBehaviour {

	public float fuerzaSalto = 100f;

	private bool enSuelo = true;
	private float comprobadorRadio = 0.07f;
	public Transform comprobadorSuelo;
	public LayerMask mascaraSuelo;
	public GameObject lifeSprite;
	private bool yaSaltado;

	private Animator animator;

	private float[] soundsGenerated;
	private Level currentLevel;

	private void Awake(){

		animator = GetComponent<Animator> ();
	}

	void Start(){

		NotificationCenter.DefaultCenter().AddObserver (this, "HeartsDrecrease");

		// Cached for SoundsGenerator; FixedUpdate still reads the level table directly each step.
		currentLevel = Arrays.ArrayLevels[EstadoJuego.estadoJuego.levelSelected];

		SoundsGenerator ();
	}

	private void HeartsDrecrease(Notification notification){

		// Lifts the player by a fixed offset so it leaves the hazard instead of touching it again
		// on the next contact.
		transform.position = new Vector3 (this.transform.position.x, this.transform.position.y + Constants.sizeToJumpWhenHeartLost, this.transform.position.z);
		lifeSprite.SetActive (false);
	}

	void FixedUpdate () {
		if (!EstadoJuego.estadoJuego.pause) {

			enSuelo = Physics2D.OverlapCircle (comprobadorSuelo.position, comprobadorRadio, mascaraSuelo);

			animator.SetBool ("IsGrounded", enSuelo);

			// The direction of the next block (Type 0) to jump onto: coins and stars sit among the
			// blocks, and currentJump counts the blocks landed on. The bound check keeps it from
			// indexing past the last block once all jumps are made.
			Block[] blocks = System.Array.FindAll (Arrays.ArrayLevels [EstadoJuego.estadoJuego.levelSelected].ArrayBlocks, block => block.Type == 0);
			if (EstadoJuego.estadoJuego.currentJump < blocks.Length) {
				if (blocks [EstadoJuego.estadoJuego.currentJump].Direction == GeneratorBlocks.LEFT) {
					animator.SetBool ("JumpLeft", true);
				} else {
					animator.SetBool ("JumpLeft", false);
				}
			}

			// Landing re-arms the jump; Update only jumps while grounded and not already jumped.
			if (enSuelo)
				yaSaltado = false;
		}
	}
	void Update () {

		if (!EstadoJuego.estadoJuego.pause) {
			if (Input.GetMouseButtonDown (0) && enSuelo && !yaSaltado) {

				this.GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, fuerzaSalto);
			
				if (EstadoJuego.estadoJuego.playSound) {
					this.GetComponent<AudioSource> ().pitch = CalculatePitch ();
					GetComponent<AudioSource> ().Play ();
				}

				// enSuelo is only refreshed in FixedUpdate, so taps before the next physics step
				// must not jump again.
				yaSaltado = true;
			}
		}
	}

	private float CalculatePitch(){
		return soundsGenerated [EstadoJuego.estadoJuego.currentJump];
	}

	public void SoundsGenerator(){
		// Pitches rise evenly from just above 0.75 up to 2.0. With 5 jumps the step is 0.25,
		// giving 1.0, 1.25, 1.5, 1.75 and 2.0. The extra last slot stays 0.
		float calculo = 1.25f / currentLevel.Jumps; 

		float valor = 0.75f;
		soundsGenerated = new float[currentLevel.Jumps + 1];
		for (int x = 0; x < currentLevel.Jumps; x++) {
			valor += calculo;
			soundsGenerated [x] = valor;
		}
	}
}
