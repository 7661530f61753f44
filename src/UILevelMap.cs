/// <summary>
/// Chapter modes and sizes: 3 chapters of 10 levels give 30 levels per mode.
/// </summary>
public static class UILevelMap {
	public enum ChapterMode { Normal, Hard }

	public const int CHAPTER_COUNT_PER_MODE = 3;

	public const int LEVEL_COUNT_PER_CHAPTER = 10;
}

public record GameResult(int level, bool isWin);
