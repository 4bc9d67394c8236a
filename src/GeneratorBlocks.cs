/*
 * Builds and runs one level of moving objects. Start clears leftover tagged objects, resets the
 * shared EstadoJuego state and picks the Level that levelSelected points to. LoadGame then creates
 * one hidden GameObject for each Block: a coin, a ninja star, or a block whose prefab, width and
 * start column come from its Scale. It also works out each Block's FinalSpeed. The StartLevel
 * coroutine reveals the blocks in array order with timed gaps and marks each as moving. Update
 * then slides them along x every frame and posts "LevelCompleted" once the last block of the array
 * has stopped.
 */
using System;
using UnityEngine;
using System.Collections;

public class GeneratorBlocks : MonoBehaviour {

	// different blocks with different sizes
	public GameObject[] StickGameObjects;
	/// <summary>
	/// Block prefabs in pairs, one for even and one for odd stick Ids: Get1Block uses 0 and 1,
	/// Get2Block 2 and 3, up to Get5Block with 8 and 9. The Scale default case takes entry 4
	/// directly.
	/// </summary>
	public GameObject[] BlockSizes;
	/// <summary>
	/// Start columns: entry 0 is used for coins and stars, entries 1 to 9 for blocks through
	/// getFinalXposition. Objects moving right start here.
	/// </summary>
	public Transform[] BlocksPositionLeft;
	/// <summary>
	/// Mirror of BlocksPositionLeft, used for objects whose Direction is LEFT, so they start on the
	/// right.
	/// </summary>
	public Transform[] BlocksPositionRight;

	public GameObject coin;
	public GameObject ninjaStar;
	public GameObject ninjaStarNoCollision;

	/// <summary>
	/// Set in Start only when levelSelected is 0 to 19; Update and LoadGame read it without
	/// checking.
	/// </summary>
	private Level currentLevel;
	// Left , right
	public static int LEFT = 0;
	public static int RIGHT = 1;
	/// <summary>
	/// Keeps "LevelCompleted" from being posted again on every frame after the last block stops.
	/// </summary>
	private bool isNotified = false;

	/// <summary>
	/// Multiplies into FinalSpeed, which is a distance per frame, not per second: 0.15 × block
	/// Speed 2 × level Speed 1 gives 0.3 units each frame.
	/// </summary>
	public float SpeedGeneralFactor = 0.15f;
	
	void Start () {
		// The loops in LoadGame, StartLevel and Update all stop while pause is true, so it must be
		// false again before LoadGame runs.
		EstadoJuego.estadoJuego.pause = true;
		// A failure to hide the banner is only logged, and level setup goes on.
		try {
			BannerAdsFlow.bannerAdsFlow.HideBanner ();
		} catch (Exception e) {
			Debug.Log ("ERROR BANNER BannerAdsFlow.bannerAdsFlow.HideBanner () is null"+e.Message);
		}

		// Removes any objects tagged GameBlockObject before new ones are made.
		GameObject[] objects = GameObject.FindGameObjectsWithTag ("GameBlockObject");
		for (int i = 0; i < objects.Length; i++) {
			Destroy (objects [i].gameObject);
		}


		EstadoJuego.estadoJuego.pause = false;
		//reset


		EstadoJuego.estadoJuego.currentJump = 0;

		// Cleared first so that a levelSelected outside 0 to 19 leaves it null instead of keeping
		// an older level.
		currentLevel = null;

		// Each case copies the entry with the same index; Arrays.ArrayLevels must hold at least as
		// many levels as the cases used.
		switch (EstadoJuego.estadoJuego.levelSelected) {
		case 0:
			  currentLevel = Arrays.ArrayLevels [0];
			break;
		case 1:
			  currentLevel = Arrays.ArrayLevels [1];
			break;
		case 2:
			  currentLevel = Arrays.ArrayLevels [2];
			break;
		case 3:
			  currentLevel = Arrays.ArrayLevels [3];
			break;
		case 4:
			  currentLevel = Arrays.ArrayLevels [4];
			break;
		case 5:
			  currentLevel = Arrays.ArrayLevels [5];
			break;
		case 6:
			  currentLevel = Arrays.ArrayLevels [6];
			break;
		case 7:
			  currentLevel = Arrays.ArrayLevels [7];
			break;
		case 8:
			  currentLevel = Arrays.ArrayLevels [8];
			break;
		case 9:
			  currentLevel = Arrays.ArrayLevels [9];
			break;
		case 10:
			currentLevel = Arrays.ArrayLevels [10];
			break;
		case 11:
			currentLevel = Arrays.ArrayLevels [11];
			break;
		case 12:
			currentLevel = Arrays.ArrayLevels [12];
			break;
		case 13:
			currentLevel = Arrays.ArrayLevels [13];
			break;
		case 14:
			currentLevel = Arrays.ArrayLevels [14];
			break;
		case 15:
			currentLevel = Arrays.ArrayLevels [15];
			break;
		case 16:
			currentLevel = Arrays.ArrayLevels [16];
			break;
		case 17:
			currentLevel = Arrays.ArrayLevels [17];
			break;
		case 18:
			currentLevel = Arrays.ArrayLevels [18];
			break;
		case 19:
			currentLevel = Arrays.ArrayLevels [19];
			break;
		} 
	
		LoadGame ();
	}

	void Update () {
		// Blocks that StartLevel has not released yet have IsMoving false and are skipped. While
		// paused the loop does not run, so nothing moves that frame.
		for (int i = 0; i < currentLevel.ArrayBlocks.Length && !EstadoJuego.estadoJuego.pause; i++) {
			Block currentBlock = currentLevel.ArrayBlocks [i];
			if (currentBlock.IsMoving) {
				// Type 0 blocks travel toward this generator's x and stop there.
				if (currentBlock.Type == 0) {
					// When the block has a object to destroy
					if (currentBlock.GameObject != null) {
						Transform blockTransform = currentBlock.GameObject.transform;


						if (currentBlock.Direction == LEFT) {
							// Moving left from x 5 toward a generator at 0 with FinalSpeed 0.3,
							// the block steps 4.7, 4.4 and so on. A step can overshoot, for
							// example from 0.2 to −0.1. The next frame then snaps it back to
							// exactly 0 and marks it Stoped.
							if (blockTransform.position.x > this.transform.position.x) {
								blockTransform.position = new Vector3 (blockTransform.position.x - currentBlock.FinalSpeed, blockTransform.position.y, blockTransform.position.z);
							} else {
								blockTransform.position = new Vector3 (transform.position.x, blockTransform.position.y, blockTransform.position.z);
								currentBlock.IsMoving = false;
								currentBlock.Stoped = true;
							}
						} else {
							// Mirror of the left case: a block left of the generator moves right
							// until it reaches or passes the generator's x, then it is snapped and
							// stopped.
							if (blockTransform.position.x < this.transform.position.x) {
								blockTransform.position = new Vector3 (blockTransform.position.x + currentBlock.FinalSpeed, blockTransform.position.y, blockTransform.position.z);
							} else {
								blockTransform.position = new Vector3 (transform.position.x, blockTransform.position.y, blockTransform.position.z);
								currentBlock.IsMoving = false;
								currentBlock.Stoped = true;

							}
						}
					} 
				// When the block has a object without panel collider
				} else {
					// Coins and stars never stop on their own; they count as stopped only once
					// their GameObject compares equal to null, which Unity does after it is
					// destroyed. A type 0 block whose object is gone is neither moved nor marked
					// stopped.
					if (currentBlock.GameObject != null) {
						Transform blockTransform = currentBlock.GameObject.transform;

						if (currentBlock.Direction == LEFT) {
							blockTransform.position = new Vector3 (blockTransform.position.x - currentBlock.FinalSpeed, blockTransform.position.y, blockTransform.position.z);
						} else {
							blockTransform.position = new Vector3 (blockTransform.position.x + currentBlock.FinalSpeed, blockTransform.position.y, blockTransform.position.z);
						}
					
					} else {
						currentBlock.IsMoving = false;
						currentBlock.Stoped = true;
					}
				}
			}
		}

		// Completion is judged by the last Block in the array only, not by all blocks.
		if (currentLevel.ArrayBlocks [currentLevel.ArrayBlocks.Length - 1].Stoped && !isNotified) {
			NotificationCenter.DefaultCenter().PostNotification(this, "LevelCompleted");
			isNotified = true;
		}
	}

	private void LoadGame() {
		// Same pause guard as Update; if pause is true here, no objects are created.
		for(int i = 0; i < currentLevel.ArrayBlocks.Length && !EstadoJuego.estadoJuego.pause; i++) {
			Block currentBlock = currentLevel.ArrayBlocks [i];
			// Flags are reset because Block instances come from a shared level array and may keep
			// values from an earlier run.
			currentBlock.IsMoving = false;
			currentBlock.Stoped = false;
			// A coin
			if(currentBlock.Type == 1) {
				Vector3 position;

				// Objects moving left start at right column 0 and objects moving right at left
				// column 0, in both cases at their stick's height.
				if (currentBlock.Direction == LEFT)
					position = new Vector3 (BlocksPositionRight [0].position.x, StickGameObjects [currentBlock.Id].transform.position.y, StickGameObjects [currentBlock.Id].transform.position.z);
				else
					position = new Vector3 (BlocksPositionLeft [0].position.x, StickGameObjects [currentBlock.Id].transform.position.y, StickGameObjects [currentBlock.Id].transform.position.z);
				
				currentBlock.GameObject = Instantiate (coin, position, Quaternion.identity);
				currentBlock.GameObject.name = "Coin" + i;
				
			} else 
			// A Ninja Star (Obstacle)
			if(currentBlock.Type == 2){
				Vector3 position;

				if (currentBlock.Direction == LEFT)
					position = new Vector3 (BlocksPositionRight [0].position.x, StickGameObjects [currentBlock.Id].transform.position.y, StickGameObjects [currentBlock.Id].transform.position.z);
				else
					position = new Vector3 (BlocksPositionLeft [0].position.x, StickGameObjects [currentBlock.Id].transform.position.y, StickGameObjects [currentBlock.Id].transform.position.z);
				

				// ZigZagType 1 uses the star prefab without collision; every other value uses the
				// normal star.
				if (currentBlock.ZigZagType == 1) {
					currentBlock.GameObject = Instantiate (ninjaStarNoCollision, position, Quaternion.identity);
				} else {
					currentBlock.GameObject = Instantiate (ninjaStar, position, Quaternion.identity);
				}

				currentBlock.GameObject.name = "NinjaStart" + i;
			} else
			// a Block
			if (currentBlock.Type == 0){
				// Scale picks the prefab family, a width factor applied to the prefab's x scale,
				// and the start column. For example, Scale 60 gives Get2Block, x scale × 0.9 and
				// column 5. Scale 100 keeps the prefab width and uses column 9.
				float posX = 0;
				Transform scaleTransform;
				switch (currentLevel.ArrayBlocks [i].Scale) {
				// Block 1
				case 100:
					currentBlock.GameObject = Get1Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					posX = getFinalXposition (9, currentBlock);
					break;
				case 95:
					currentBlock.GameObject = Get1Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.97f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (9, currentBlock);
					break;
				case 90:
					currentBlock.GameObject = Get1Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.94f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (8, currentBlock);
					break;
				case 85:
					currentBlock.GameObject = Get1Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.91f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (8, currentBlock);
					break;
				// Block 2
				case 80:
					currentBlock.GameObject = Get2Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 1.1f, scaleTransform.localScale.y, scaleTransform.localScale.z);
					posX = getFinalXposition (7, currentBlock);
					break;
				case 75:
					currentBlock.GameObject = Get2Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 1.05f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (7, currentBlock);
					break;
				case 70:
					currentBlock.GameObject = Get2Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 1f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (6, currentBlock);
					break;
				case 65:
					currentBlock.GameObject = Get2Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.95f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (6, currentBlock);
					break;
				case 60:
					currentBlock.GameObject = Get2Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.9f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (5, currentBlock);
					break;
				case 55:
					currentBlock.GameObject = Get2Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.85f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (5, currentBlock);
					break;
				case 50:
					currentBlock.GameObject = Get3Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 1.15f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (4, currentBlock);
					break;
				case 45:
					currentBlock.GameObject = Get3Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 1.06f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (4, currentBlock);
					break;
				case 40:
					currentBlock.GameObject = Get3Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.97f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (4, currentBlock);
					break;
				case 35:
					currentBlock.GameObject = Get3Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.88f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (3, currentBlock);
					break;
				case 30:
					currentBlock.GameObject = Get3Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.79f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (3, currentBlock);
					break;
				case 25:
					currentBlock.GameObject = Get3Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.7f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (2, currentBlock);
					break;
				case 20:
					currentBlock.GameObject = Get4Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 1.15f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (2, currentBlock);
					break;
				case 15:
					currentBlock.GameObject = Get4Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 1, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (2, currentBlock);
					break;
				case 10:
					currentBlock.GameObject = Get4Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.85f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (2, currentBlock);
					break;
				case 5:
					currentBlock.GameObject = Get4Block (currentBlock.Id);
					scaleTransform = currentBlock.GameObject.transform;
					scaleTransform.localScale = new Vector3 (scaleTransform.localScale.x * 0.7f, scaleTransform.localScale.y, scaleTransform.localScale.z);;
					posX = getFinalXposition (1, currentBlock);
					break;
				// Any Scale not in the list uses BlockSizes[4] at the stick position. posX stays
				// 0, so the block's x is later set to 0.
				default:
					currentBlock.GameObject = Instantiate (BlockSizes [4], StickGameObjects [currentBlock.Id].transform.position, Quaternion.identity);
					scaleTransform = currentBlock.GameObject.transform;
					break;
				}

				// Only x is replaced; y and z stay at the stick position the prefab was created
				// at.
				scaleTransform.position = new Vector3 (posX,scaleTransform.position.y, scaleTransform.position.z);

			}

			// Worked out for every type, so coins and stars move at the same rate rule as blocks.
			currentBlock.FinalSpeed = SpeedGeneralFactor * currentBlock.Speed * currentLevel.Speed;

			// Every object starts hidden; StartLevel shows them one at a time.
			currentBlock.GameObject.SetActive (false);
		}

		StartCoroutine (StartLevel ());
	}

	/// <summary>
	/// Releases blocks in array order: each is shown and marked moving, and then the coroutine
	/// waits before releasing the next. If pause is true when it resumes, the loop ends and the
	/// remaining blocks are never released.
	/// </summary>
	private IEnumerator StartLevel() {
		for (int i = 0; i < currentLevel.ArrayBlocks.Length && !EstadoJuego.estadoJuego.pause; i++) {
			Block currentBlock = currentLevel.ArrayBlocks [i];
			currentBlock.IsMoving = true;
			currentBlock.GameObject.SetActive (true);
			if (currentBlock.ZigZagType == 2) {
				// ZigZag types 1 and 2 require an Animator on the object's first child and set its
				// "ZigZagIt" integer to the type. Other types leave the animator alone.
				Animator anim = currentBlock.GameObject.transform.GetChild (0).gameObject.GetComponent<Animator> ();
				anim.SetInteger ("ZigZagIt", 2);
			} else
			if (currentBlock.ZigZagType == 1) {
				Animator anim = currentBlock.GameObject.transform.GetChild (0).gameObject.GetComponent<Animator> ();
				anim.SetInteger ("ZigZagIt", 1);
			}
			// A faster level shortens the gap: WaitingTime 2 at level Speed 2 waits 1 second.
			yield return new WaitForSeconds (currentLevel.ArrayBlocks [i].WaitingTime / currentLevel.Speed);
		}
	}

	/// <summary>
	/// pos selects a column; a LEFT-moving block takes its x from the right-hand set, any other
	/// direction from the left-hand set.
	/// </summary>
	private float getFinalXposition(int pos, Block block) {
		if (block.Direction == LEFT)
			return BlocksPositionRight [pos].position.x;
		return BlocksPositionLeft [pos].position.x;
	}

	/***
	 * THIS METHODS ARE FOR CREATING DIFFERENT BLOCKS WITH DIFFERENT
	 * SIZES
	 **/
	private GameObject Get1Block(int pos) {
		// Even stick Ids get the first prefab of the pair and odd Ids the second, for example Id 3
		// gives BlockSizes[1].
		if (pos % 2 == 0)
			return Instantiate (BlockSizes [0], StickGameObjects [pos].transform.position, Quaternion.identity);
		return Instantiate (BlockSizes [1], StickGameObjects [pos].transform.position, Quaternion.identity);
	}

	private GameObject Get2Block(int pos) {
		if (pos % 2 == 0)
			return Instantiate (BlockSizes [2], StickGameObjects [pos].transform.position, Quaternion.identity);
		return Instantiate (BlockSizes [3], StickGameObjects [pos].transform.position, Quaternion.identity);
	}

	private GameObject Get3Block(int pos) {
		if (pos % 2 == 0)
			return Instantiate (BlockSizes [4], StickGameObjects [pos].transform.position, Quaternion.identity);
		return Instantiate (BlockSizes [5], StickGameObjects [pos].transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Same parity rule as the other helpers, using pair 6 and 7 for the smallest Scale values 5 to
	/// 20.
	/// </summary>
	private GameObject Get4Block(int pos) {
		if (pos % 2 == 0)
			return Instantiate (BlockSizes [6], StickGameObjects [pos].transform.position, Quaternion.identity);
		return Instantiate (BlockSizes [7], StickGameObjects [pos].transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Same parity rule using pair 8 and 9, so BlockSizes needs ten entries for it.
	/// </summary>
	private GameObject Get5Block(int pos) {
		if (pos % 2 == 0)
			return Instantiate (BlockSizes [8], StickGameObjects [pos].transform.position, Quaternion.identity);
		return Instantiate (BlockSizes [9], StickGameObjects [pos].transform.position, Quaternion.identity);
	}

	
}
