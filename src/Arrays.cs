
/// <summary>
/// The 20 levels, 0 to 19. A Block is (Id, Type, Direction, Scale, Speed, WaitingTime,
/// ZigZagType): blocks take the stick rows 0, 1, 2, ... in turn, coins and stars slide along the
/// row of the block after them. Later levels are faster, with narrower blocks.
/// </summary>
public class Arrays {

	/// <summary>
	/// Static field initializers run in textual order, so these two copies are set before
	/// ArrayLevels below reads them. If they were moved under it, every Block would get 0 for both
	/// directions, the default of an int. The values are read from GeneratorBlocks once, when
	/// Arrays is first used, so a later change there is not seen here.
	/// </summary>
	private static int LEFT = GeneratorBlocks.LEFT;
	/// <summary>
	/// In every level, even stick rows (0, 2, 4) slide LEFT and odd ones (1, 3, 5) slide RIGHT. The
	/// coin on row 1 and the star on row 2 follow the same rule, so a piece always moves the same
	/// way as the block after it.
	/// </summary>
	private static int RIGHT = GeneratorBlocks.RIGHT;

	/// <summary>
	/// Indexed by EstadoJuego.levelSelected, so the entry marked Level 1 is index 0. Each Level
	/// counts only Type 0 pieces as jumps: Level 1 has four pieces with one coin, giving 3 jumps.
	/// Level speeds rise from 1.0 by 0.1 to 2.9, so a block's 2 s wait becomes 2 / 2.9 ≈ 0.69 s in
	/// the last level. The array is built once, so the same Block objects, with whatever the
	/// generators set on them, are used every time a level plays.
	/// </summary>
	public static Level[] ArrayLevels = {
		// Level 1
		new Level (1.0f, new Block[] {
			new Block (0, 0, LEFT, 100, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 95, 1f, 2f, 0),
			new Block (2, 0, LEFT, 90, 1f, 2f, 0)
		}),
		// Level 2
		new Level (1.1f, new Block[] {
			new Block (0, 0, LEFT, 95, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 90, 1f, 2f, 0),
			new Block (2, 0, LEFT, 85, 1f, 2f, 0)
		}),
		// Level 3
		new Level (1.2f, new Block[] {
			new Block (0, 0, LEFT, 90, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 85, 1f, 2f, 0),
			new Block (2, 0, LEFT, 80, 1f, 2f, 0)
		}),
		// Level 4
		new Level (1.3f, new Block[] {
			new Block (0, 0, LEFT, 85, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 80, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 0),
			new Block (2, 0, LEFT, 75, 1f, 2f, 0)
		}),
		// Level 5
		new Level (1.4f, new Block[] {
			new Block (0, 0, LEFT, 80, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 75, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 1),
			new Block (2, 0, LEFT, 70, 1f, 2f, 0)
		}),
		// Level 6
		new Level (1.5f, new Block[] {
			new Block (0, 0, LEFT, 75, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 70, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 2),
			new Block (2, 0, LEFT, 65, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 60, 1f, 2f, 0)
		}),
		// Level 7
		new Level (1.6f, new Block[] {
			new Block (0, 0, LEFT, 70, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 65, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 0),
			new Block (2, 0, LEFT, 60, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 55, 1f, 2f, 0)
		}),
		// Level 8
		new Level (1.7f, new Block[] {
			new Block (0, 0, LEFT, 65, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 60, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 1),
			new Block (2, 0, LEFT, 55, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 50, 1f, 2f, 0)
		}),
		// Level 9
		new Level (1.8f, new Block[] {
			new Block (0, 0, LEFT, 60, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 55, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 2),
			new Block (2, 0, LEFT, 50, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 45, 1f, 2f, 0)
		}),
		// Level 10
		new Level (1.9f, new Block[] {
			new Block (0, 0, LEFT, 55, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 50, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 0),
			new Block (2, 0, LEFT, 45, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 40, 1f, 2f, 0)
		}),
		// Level 11
		new Level (2.0f, new Block[] {
			new Block (0, 0, LEFT, 50, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 45, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 1),
			new Block (2, 0, LEFT, 40, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 35, 1f, 2f, 0),
			new Block (4, 0, LEFT, 30, 1f, 2f, 0)
		}),
		// Level 12
		new Level (2.1f, new Block[] {
			new Block (0, 0, LEFT, 45, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 40, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 2),
			new Block (2, 0, LEFT, 35, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 30, 1f, 2f, 0),
			new Block (4, 0, LEFT, 25, 1f, 2f, 0)
		}),
		// Level 13
		new Level (2.2f, new Block[] {
			new Block (0, 0, LEFT, 40, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 35, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 0),
			new Block (2, 0, LEFT, 30, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 25, 1f, 2f, 0),
			new Block (4, 0, LEFT, 20, 1f, 2f, 0)
		}),
		// Level 14
		new Level (2.3f, new Block[] {
			new Block (0, 0, LEFT, 35, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 30, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 1),
			new Block (2, 0, LEFT, 25, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 20, 1f, 2f, 0),
			new Block (4, 0, LEFT, 15, 1f, 2f, 0)
		}),
		// Level 15
		new Level (2.4f, new Block[] {
			new Block (0, 0, LEFT, 30, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 25, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 2),
			new Block (2, 0, LEFT, 20, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 15, 1f, 2f, 0),
			new Block (4, 0, LEFT, 10, 1f, 2f, 0)
		}),
		// Level 16
		new Level (2.5f, new Block[] {
			new Block (0, 0, LEFT, 25, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 20, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 0),
			new Block (2, 0, LEFT, 15, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 10, 1f, 2f, 0),
			new Block (4, 0, LEFT, 5, 1f, 2f, 0),
			new Block (5, 0, RIGHT, 5, 1f, 2f, 0)
		}),
		// Level 17
		new Level (2.6f, new Block[] {
			new Block (0, 0, LEFT, 20, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 15, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 1),
			new Block (2, 0, LEFT, 10, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 5, 1f, 2f, 0),
			new Block (4, 0, LEFT, 5, 1f, 2f, 0),
			new Block (5, 0, RIGHT, 5, 1f, 2f, 0)
		}),
		// Level 18
		new Level (2.7f, new Block[] {
			new Block (0, 0, LEFT, 15, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 10, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 2),
			new Block (2, 0, LEFT, 5, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 5, 1f, 2f, 0),
			new Block (4, 0, LEFT, 5, 1f, 2f, 0),
			new Block (5, 0, RIGHT, 5, 1f, 2f, 0)
		}),
		// Level 19
		new Level (2.8f, new Block[] {
			new Block (0, 0, LEFT, 10, 1f, 2f, 0),
			new Block (1, 1, RIGHT, 0, 1f, 1f, 0),
			new Block (1, 0, RIGHT, 5, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 0),
			new Block (2, 0, LEFT, 5, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 5, 1f, 2f, 0),
			new Block (4, 0, LEFT, 5, 1f, 2f, 0),
			new Block (5, 0, RIGHT, 5, 1f, 2f, 0)
		}),
		// Level 20
		new Level (2.9f, new Block[] {
			new Block (0, 0, LEFT, 5, 1f, 2f, 0),
			new Block (1, 0, RIGHT, 5, 1f, 2f, 0),
			new Block (2, 2, LEFT, 0, 1.5f, 1f, 1),
			new Block (2, 0, LEFT, 5, 1f, 2f, 0),
			new Block (3, 0, RIGHT, 5, 1f, 2f, 0),
			new Block (4, 0, LEFT, 5, 1f, 2f, 0),
			new Block (5, 0, RIGHT, 5, 1f, 2f, 0)
		})
	};
}
