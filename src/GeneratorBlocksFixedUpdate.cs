/*
 * Builds one level's sequence of obstacles from a Level's block list and then moves them across
 * the screen on each physics step. Start clears objects tagged GameBlockObject, picks the Level
 * for the selected index and calls LoadGame. LoadGame creates every block hidden at its start
 * point and computes its speed per step. The StartLevel coroutine then shows and releases the
 * blocks one after another, and FixedUpdate slides each released block sideways. Sized blocks stop
 * at this object's own x, while coins and stars keep going until their object is destroyed. When
 * the last block in the list has stopped, a LevelCompleted notification is posted once.
 */
using UnityEngine;
using System.Collections;

public class GeneratorBlocksFixedUpdate : MonoBehaviour
{
    /// <summary>
    /// Indexed by Block.Id. Each entry's position gives a block its spawn point, and the block
    /// keeps that y and z while it slides.
    /// </summary>
    public GameObject[] StickGameObjects;
    /// <summary>
    /// Prefabs in pairs by size: 0/1, 2/3, 4/5, 6/7 and 8/9. The first of a pair is used for even
    /// block ids and the second for odd ones.
    /// </summary>
    public GameObject[] BlockSizes;
    /// <summary>
    /// Start slots on the left side, used for blocks whose direction is not LEFT. Index 0 is where
    /// coins and stars start, and higher indexes are the sized-block slots chosen by
    /// getFinalXposition.
    /// </summary>
    public Transform[] BlocksPositionLeft;
    /// <summary>
    /// Mirror of BlocksPositionLeft for blocks moving LEFT, which start on the right.
    /// </summary>
    public Transform[] BlocksPositionRight;
    public GameObject coin;
    public GameObject ninjaStar;
    /// <summary>
    /// Instantiated instead of ninjaStar when a block's ZigZagType is 1.
    /// </summary>
    public GameObject ninjaStarNoCollision;

    /// <summary>
    /// Direction codes compared with Block.Direction. Every value other than LEFT is handled as
    /// moving right.
    /// </summary>
    public static int LEFT = 0;
    public static int RIGHT = 1;
    /// <summary>
    /// Global multiplier in the FinalSpeed formula in LoadGame.
    /// </summary>
    public float SpeedGeneralFactor = 0.15f;
    /// <summary>
    /// Assigned in Start, which Unity runs before the first FixedUpdate. FixedUpdate reads it on
    /// every step.
    /// </summary>
    private Level currentLevel;
    /// <summary>
    /// Makes the LevelCompleted notification go out once per instance, since its condition stays
    /// true on every step after it is first met.
    /// </summary>
    private bool isNotified=false;

    //Use this for initialization
    void Start()
    {
        // Raising pause here makes the check below pass. It is cleared only after old blocks are
        // removed, and LoadGame's and StartLevel's loops run only while it is clear.
        EstadoJuego.estadoJuego.pause = true;
        // A failure to hide the banner is logged and does not stop level setup.
        try
        {
            BannerAdsFlow.bannerAdsFlow.HideBanner();

        }
        catch (System.Exception e)
        {
            Debug.Log("ERROR BANNER BannerAdsFlow.bannerAdsFlow.HideBanner () is null" + e.Message);
        }
        if (EstadoJuego.estadoJuego.pause)
        {
            // Removes objects left from an earlier run before the new blocks are created.
            GameObject[] GameBlockToDestroyFromGame=GameObject.FindGameObjectsWithTag("GameBlockObject");
            for (int i = 0; i <GameBlockToDestroyFromGame.Length; i++) {
                Destroy(GameBlockToDestroyFromGame[i].gameObject);
            }
            EstadoJuego.estadoJuego.pause = false;
            // The jump count restarts for the new level.
            EstadoJuego.estadoJuego.currentJump=0;

            
            currentLevel=null;
            
            // Maps levelSelected 0 to 19 to the same index of Arrays.ArrayLevels. Any other value
            // leaves currentLevel null.
            switch (EstadoJuego.estadoJuego.levelSelected) {
            case 0:
                currentLevel=Arrays.ArrayLevels[0];
                break;
            case 1:
                currentLevel=Arrays.ArrayLevels[1];
                break;
            case 2:
                currentLevel=Arrays.ArrayLevels[2];
                break;
            case 3:
                currentLevel=Arrays.ArrayLevels[3];
                break;
            case 4:
                currentLevel=Arrays.ArrayLevels[4];
                break;
            case 5:
                currentLevel=Arrays.ArrayLevels[5];
                break;
            case 6:
                currentLevel=Arrays.ArrayLevels[6];
                break;
            case 7:
                currentLevel=Arrays.ArrayLevels[7];
                break;
            case 8:
                currentLevel=Arrays.ArrayLevels[8];
                break;
            case 9:
                currentLevel=Arrays.ArrayLevels[9];
                break;
            case 10:
                currentLevel=Arrays.ArrayLevels[10];
                break;
            case 11:
                currentLevel=Arrays.ArrayLevels[11];
                break;
            case 12:
                currentLevel=Arrays.ArrayLevels[12];
                break;
            case 13:
                currentLevel=Arrays.ArrayLevels[13];
                break;
            case 14:
                currentLevel=Arrays.ArrayLevels[14];
                break;
            case 15:
                currentLevel=Arrays.ArrayLevels[15];
                break;
            case 16:
                currentLevel=Arrays.ArrayLevels[16];
                break;
            case 17:
                currentLevel=Arrays.ArrayLevels[17];
                break;
            case 18:
                currentLevel=Arrays.ArrayLevels[18];
                break;
            case 19:
                currentLevel=Arrays.ArrayLevels[19];
                break;
            }
			// Called after pause is cleared, because the loops in LoadGame and StartLevel stop as
			// soon as pause is true.
			LoadGame ();	
        }
    }
    /// <summary>
    /// Adds FinalSpeed to, or subtracts it from, the x of each released block once per physics
    /// step. Speed is therefore in world units per fixed step, not per second.
    /// </summary>
    void FixedUpdate()
    {
        // Setting pause ends the loop at once, which leaves every block where it is for this step.
        for (int i = 0; i < currentLevel.ArrayBlocks.Length && !EstadoJuego.estadoJuego.pause; i++)
        {
            Block block = currentLevel.ArrayBlocks[i];
            // StartLevel sets IsMoving when it releases a block, and it is cleared when the block
            // stops. Hidden blocks and finished blocks are skipped.
            if (block.IsMoving)
            {
                // Type 0 is a sized block that slides until it lines up with this generator's x.
                if (block.Type == 0)
                {
                    if (block.GameObject!=null)
                    {
                        Transform trans = block.GameObject.transform;
                        if (block.Direction == LEFT)
                        {
                            // Example: the generator is at x 0 and a LEFT block at x 3 has
                            // FinalSpeed 0.45. The block moves to 2.55, then 2.1, and so on, and
                            // the first step that finds x at or below 0 snaps it to 0 and stops
                            // it.
                            if (trans.position.x > transform.position.x)
                            {
                                trans.position=new Vector3(trans.position.x-block.FinalSpeed,trans.position.y,trans.position.z);          
                            }
                            else
                            {
                                // Snapping removes the overshoot of the last step, so the block
                                // lands exactly on the generator's x.
                                trans.position = new Vector3(transform.position.x, trans.position.y, trans.position.z);
                                block.IsMoving = false;
                                block.Stoped = true;    
                            }
                        }
                        else
                        {
                            // Mirror of the LEFT case for blocks that start on the left and move
                            // right.
                            if (trans.position.x < transform.position.x)
                            {
                                trans.position=new Vector3(trans.position.x+block.FinalSpeed,trans.position.y,trans.position.z);          
                            }
                            else
                            {
                                trans.position = new Vector3(transform.position.x, trans.position.y, trans.position.z);
                                block.IsMoving = false;
                                block.Stoped = true;                    
                            }
                        }
                    }
                }
                else
                {
                    // Coins and stars have no end point. Unity's overloaded equality makes a
                    // destroyed GameObject compare equal to null, which ends their movement here.
                    if (block.GameObject!=null)
                    {
                        Transform trans = block.GameObject.transform;
                        if (block.Direction == LEFT)
                        {
                            trans.position=new Vector3(trans.position.x-block.FinalSpeed,trans.position.y,trans.position.z);
                        }
                        else
                        {
                            trans.position=new Vector3(trans.position.x+block.FinalSpeed,trans.position.y,trans.position.z);
                        }
                    }
                    else
                    {
                        // A coin or star counts as stopped only once its object is gone.
                        block.IsMoving = false;
                        block.Stoped = true;
                    }
                }
            }
        }
        // Completion is judged by the last block in the list alone, so ArrayBlocks must hold at
        // least one block.
        if (currentLevel.ArrayBlocks [currentLevel.ArrayBlocks.Length - 1].Stoped&&!isNotified) {
			NotificationCenter.DefaultCenter().PostNotification(this,"LevelCompleted");
            isNotified=true;
        }
    }


    /// <summary>
    /// Creates the object for each block of currentLevel in list order, places it, computes
    /// FinalSpeed and hides it, then starts StartLevel. The flags are reset because these Block
    /// objects come from Arrays.ArrayLevels and may still hold state from an earlier load.
    /// </summary>
    private void LoadGame()
    {
        for (int i = 0; i < currentLevel.ArrayBlocks.Length && !EstadoJuego.estadoJuego.pause; i++)
        {
            Block block = currentLevel.ArrayBlocks[i];
            block.IsMoving = false;
            block.Stoped = false;
            switch (block.Type)
            {
                // Type 1 is a coin spawned at slot 0 on the side opposite its direction, at the
                // height of its stick.
                case 1:
                     Vector3 position;
                    if (block.Direction == LEFT)
                    {
                        position = new Vector3(BlocksPositionRight[0].position.x, StickGameObjects[block.Id].transform.position.y, StickGameObjects[block.Id].transform.position.z);
                    }
                    else
                    {
                        position = new Vector3(BlocksPositionLeft[0].position.x, StickGameObjects[block.Id].transform.position.y, StickGameObjects[block.Id].transform.position.z);                    
                    }
                    block.GameObject= Instantiate(coin, position,Quaternion.identity);
                    break;
                case 2:
					
                    // Type 2 is a star placed like a coin. It reuses the position variable
                    // declared in the coin case, which C# scopes to the whole switch block.
                    if (block.Direction == LEFT)
                    {
                        position = new Vector3(BlocksPositionRight[0].position.x, StickGameObjects[block.Id].transform.position.y, StickGameObjects[block.Id].transform.position.z);
                    }
                    else
                    {
                        position = new Vector3(BlocksPositionLeft[0].position.x, StickGameObjects[block.Id].transform.position.y, StickGameObjects[block.Id].transform.position.z);                    
                    }        
                    // ZigZagType 2 uses the colliding star and 1 uses the star without collision.
                    // Any other value gives a colliding star with no zig-zag parameter set.
                    if(block.ZigZagType == 2)
                    {
                       
                        block.GameObject= Instantiate(ninjaStar, position,Quaternion.identity);
                        // The Animator is read from the prefab's first child. StartLevel sets the
                        // same value again after the object is activated.
                        Animator animator=block.GameObject.transform.GetChild(0).gameObject.GetComponent<Animator>();
                        animator.SetInteger("ZigZagIt",2);

                    }else if(block.ZigZagType == 1)
                    {
                        block.GameObject= Instantiate(ninjaStarNoCollision,position,Quaternion.identity);
                        Animator animator=block.GameObject.transform.GetChild(0).gameObject.GetComponent<Animator>();
                        animator.SetInteger("ZigZagIt",1);
                    }else
                    {
                         block.GameObject= Instantiate(ninjaStar, position,Quaternion.identity);
                    }
                    
                    break;
                // Type 0 maps Scale, in steps of 5 from 5 to 100, to a prefab pair, an x-scale
                // factor and a start slot. Example: Scale 80 with Id 4 moving LEFT gives
                // BlockSizes[2], width times 1.1, and x from BlocksPositionRight[7].
                case 0:
                    float desiredPosition=0;
                    Transform tran;
                    switch (currentLevel.ArrayBlocks[i].Scale)
                    {
                        case 100:
                            block.GameObject =Get1Block(block.Id);
                            tran = block.GameObject.transform;
                            desiredPosition=getFinalXposition(9,block);
                            break;
                        case 95:
                            block.GameObject =Get1Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.97f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(9,block);
                            break;
                        case 90:
                            block.GameObject =Get1Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.94f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(8,block);
                            break;
                        case 85:
                            block.GameObject =Get1Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.91f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(8,block);
                            break;
                        case 80:
                            block.GameObject =Get2Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 1.1f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(7,block);
                            break;
                        case 75:
                            block.GameObject =Get2Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 1.05f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(7,block);
                            break;
                        case 70:
                            block.GameObject =Get2Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 1.00f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(6,block);
                            break;
                        case 65:
                            block.GameObject =Get2Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.95f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(6,block);
                            break;
                        case 60:
                            block.GameObject =Get2Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.9f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(5,block);
                            break;
                        case 55:
                            block.GameObject =Get2Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.85f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(5,block);
                            break;
                        case 50:
                            block.GameObject =Get3Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 1.15f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(4,block);
                            break;
                        case 45:
                            block.GameObject =Get3Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 1.06f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(4,block);
                            break;
                        case 40:
                            block.GameObject =Get3Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.97f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(4,block);
                            break;
                        case 35:
                            block.GameObject =Get3Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.88f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(3,block);
                            break;
                        case 30:
                            block.GameObject =Get3Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.79f, tran.localScale.y, tran.localScale.z);	
                            desiredPosition=getFinalXposition(3,block);
                            break;
                        case 25:
                            block.GameObject =Get3Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.7f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(2,block);
                            break;
                        case 20:	
                            block.GameObject =Get4Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 1.15f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(2,block);
                            break;
                        case 15:
                            block.GameObject =Get4Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 1f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(2,block);
                            break;
                        case 10:
                            block.GameObject =Get4Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.85f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(2,block);
                            break;
                        case 5:
                            block.GameObject =Get4Block(block.Id);
                            tran = block.GameObject.transform;
                            tran.localScale = new Vector3(tran.localScale.x * 0.7f, tran.localScale.y, tran.localScale.z);
                            desiredPosition=getFinalXposition(1,block);
                            break;
                        default:
                            // Any other Scale uses BlockSizes[4] unscaled and leaves
                            // desiredPosition at 0, so the block's x becomes 0.
                            block.GameObject = Instantiate(BlockSizes[4], StickGameObjects[block.Id].transform.position,Quaternion.identity);
                            tran = block.GameObject.transform;
                            break;
                    }
                    // Only x moves to the slot. The y and z stay at the stick's values from
                    // instantiation.
                    tran.position=new Vector3(desiredPosition,tran.position.y,tran.position.z);
                    break;
            }
            // Example: SpeedGeneralFactor 0.15, block Speed 2 and level Speed 1.5 give 0.45 units
            // per fixed step.
            block.FinalSpeed = SpeedGeneralFactor * block.Speed * currentLevel.Speed;
            // Kept hidden until StartLevel releases it, so every object exists before the first
            // one appears.
            block.GameObject.SetActive(false);
        }
        // Started here so that releasing begins only after all objects have been created.
        StartCoroutine(StartLevel());
    }
    /// <summary>
    /// Releases blocks in list order. Each block is shown and marked moving, then the coroutine
    /// waits that block's WaitingTime divided by the level Speed before the next one; for example,
    /// 3 and 1.5 give a 2-second gap. Setting pause ends the sequence, and blocks not yet released
    /// stay hidden.
    /// </summary>
    private IEnumerator StartLevel()
    {
        for (int i = 0; i < currentLevel.ArrayBlocks.Length && !EstadoJuego.estadoJuego.pause; i++)
        {
            Block currentBlock = currentLevel.ArrayBlocks[i];
            currentBlock.IsMoving = true;
            currentBlock.GameObject.SetActive(true);
            // The zig-zag value is applied again now that the object is active, since by default a
            // disabled Animator drops the parameter values it was given.
            if (currentBlock.ZigZagType == 2)
            {
                Animator animator=currentBlock.GameObject.transform.GetChild(0).gameObject.GetComponent<Animator>();
                animator.SetInteger("ZigZagIt",2);

            }
            else if (currentBlock.ZigZagType == 1)
            {
                Animator animator=currentBlock.GameObject.transform.GetChild(0).gameObject.GetComponent<Animator>();
                animator.SetInteger("ZigZagIt",1);
            }
            yield return new WaitForSeconds(currentLevel.ArrayBlocks[i].WaitingTime/currentLevel.Speed);
        }
    }
    /// <summary>
    /// Returns the x of slot pos on the side opposite the block's direction, because a block moving
    /// LEFT starts on the right.
    /// </summary>
    private float getFinalXposition(int pos,Block block) {
        if (block.Direction == LEFT)
        {
            return BlocksPositionRight[pos].position.x;
        }
        else
        {
            return BlocksPositionLeft[pos].position.x;											
        }
    }
    /// <summary>
    /// Chooses BlockSizes[0] for an even pos and BlockSizes[1] for an odd pos, and spawns it at
    /// that stick's position.
    /// </summary>
    private GameObject Get1Block(int pos) {
        if (pos % 2 == 0)
        {
            return Instantiate(BlockSizes[0], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
        else {
            return Instantiate(BlockSizes[1], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
    }
    /// <summary>
    /// Same even/odd choice over BlockSizes[2] and [3]; for example, Id 3 gives [3].
    /// </summary>
    private GameObject Get2Block(int pos) {
        if (pos % 2 == 0)
        {
            return Instantiate(BlockSizes[2], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
        else {
            return Instantiate(BlockSizes[3], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
    }
    /// <summary>
    /// Same even/odd choice over BlockSizes[4] and [5].
    /// </summary>
    private GameObject Get3Block(int pos) {
        if (pos % 2 == 0)
        {
            return Instantiate(BlockSizes[4], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
        else {
            return Instantiate(BlockSizes[5], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
    }
    /// <summary>
    /// Same even/odd choice over BlockSizes[6] and [7].
    /// </summary>
    private GameObject Get4Block(int pos) {
        if (pos % 2 == 0)
        {
            return Instantiate(BlockSizes[6], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
        else {
            return Instantiate(BlockSizes[7], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
    }
    /// <summary>
    /// Same even/odd choice over BlockSizes[8] and [9].
    /// </summary>
    private GameObject Get5Block(int pos) {
        if (pos % 2 == 0)
        {
            return Instantiate(BlockSizes[8], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
        else {
            return Instantiate(BlockSizes[9], StickGameObjects[pos].transform.position,Quaternion.identity);
        }
    }
}
