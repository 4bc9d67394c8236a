
public class Level {

	public float Speed;
	/// <summary>
	/// The number of blocks (Type 0) to jump onto.
	/// </summary>
	public int Jumps;
	/// <summary>
	/// The pieces in the order they are released; the last one ends the level when it stops.
	/// </summary>
	public Block[] ArrayBlocks;

	public Level (float speed, Block[] arrayBlocks) {
		Speed = speed;
		ArrayBlocks = arrayBlocks;
		foreach (Block block in arrayBlocks) {
			if (block.Type == 0) {
				Jumps++;
			}
		}
	}
}
