/*
 * Builds a play session and fills its 2- and 3-star move limits from its level and mode. It then
 * opens the Game screen, replacing any open one, and hands itself to that screen.
 */
using FYUI;

public class Game {
	// Placeholder move limits for 2 and 3 stars, one entry per level of each mode; 1 star has none.
	private static readonly int[,,] starLimits = {
		{
			{3,2}, {3,2}, {3,2}, {3,2}, {3,2}, {3,2}, {4,3}, {4,3}, {4,3}, {4,3},
			{4,3}, {4,3}, {5,4}, {5,4}, {5,4}, {5,4}, {5,4}, {5,4}, {6,5}, {6,5},
			{6,5}, {6,5}, {6,5}, {6,5}, {7,6}, {7,6}, {7,6}, {7,6}, {7,6}, {7,6}
		},
		{
			{4,3}, {4,3}, {4,3}, {4,3}, {4,3}, {4,3}, {5,4}, {5,4}, {5,4}, {5,4},
			{5,4}, {5,4}, {6,5}, {6,5}, {6,5}, {6,5}, {6,5}, {6,5}, {7,6}, {7,6},
			{7,6}, {7,6}, {7,6}, {7,6}, {8,7}, {8,7}, {8,7}, {8,7}, {8,7}, {8,7}
		}
	};

	public int CurLevel;

	public UILevelMap.ChapterMode CurMode;

	public string customMapCode;

	public int CurStep;

	public bool IsWin;

	/// <summary>
	/// Index 0 is never set here.
	/// </summary>
	public int[] StarInfo = new int[3];

	public Game(int level, UILevelMap.ChapterMode mode, string mapCode) {
		CurLevel = level;
		CurMode = mode;
		customMapCode = mapCode;
		// Negative levels keep both limits at 0. Normal level 0 reads starLimits[0,0] = {3,2}.
		// Levels past 29 throw.
		if(level >= 0) {
			StarInfo[1] = starLimits[(int)mode, level, 0];
			StarInfo[2] = starLimits[(int)mode, level, 1];
		}
		((UIGame)UIManager.OpenUI(UIType.Game, CanvasType.BackGround)).SetGame(this);
	}

	public void Destroy() {
		UIManager.DestroyUI(UIType.Game);
	}
}
