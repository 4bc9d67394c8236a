using UnityEngine;

/// <summary>
/// One piece of a level: a block to jump onto, a coin or a ninja star.
/// </summary>
public class Block {

	// Index of the stick row the piece slides along.
	public int Id;
	// 0 block, 1 coin, 2 ninja star.
	public int Type;
	// GeneratorBlocks.LEFT or GeneratorBlocks.RIGHT.
	public int Direction;
	// Width of a block: 100, 95, ..., 5.
	public int Scale;
	public float Speed;
	// Seconds to the next piece, divided by the level's Speed.
	public float WaitingTime;
	// 0, or 1 or 2 for ninja stars only.
	public int ZigZagType;

	// Set by the generators while the level plays.
	public GameObject GameObject;
	public bool IsMoving;
	public bool Stoped;
	public float FinalSpeed;

	public Block (int id, int type, int direction, int scale, float speed, float waitingTime, int zigZagType) {
		Id = id;
		Type = type;
		Direction = direction;
		Scale = scale;
		Speed = speed;
		WaitingTime = waitingTime;
		ZigZagType = zigZagType;
	}
}
