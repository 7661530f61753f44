/*
 * xUnit tests that drive the Game screen through Game, UIManager and the stubs, checking its
 * texts, colours, open screens and ad tip. The screens, ad count and language are static and
 * shared, so the constructor resets them before each test. It also adds a new Main, which reopens
 * the map title and re-registers both bars.
 */
using FYUI;
using GameToolkit.Localization;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static UILevelMap;

public class GameScreenTests {
	private static readonly Color green = new Color(0.42352942f, 0.8745098f, 0.3882353f);

	public GameScreenTests() {
		Localization.Instance.CurrentLanguage = SystemLanguage.English;
		UIManager.CloseAllPopupUI();
		AdsManager.NoUnityAds = false;
		// Adding 1 always reaches the trigger, so the ad count goes back to 0 whatever earlier
		// tests left in it.
		AdsManager.AddAndCheckTrigger(1f);
		new GameObject().AddComponent<Main>();
	}

	private static UIBase Open(UIType type) {
		return UIManager.openUIs.GetValueOrDefault(type);
	}

	private static UIGame Play(int level, ChapterMode mode = ChapterMode.Normal, int steps = 0) {
		// The initializer runs after the constructor, so SetGame has already received this Game
		// when CurStep and IsWin are set.
		new Game(level, mode, "map") { CurStep = steps, IsWin = true };
		return (UIGame)Open(UIType.Game);
	}

	private static string Shown() {
		UIGame screen = (UIGame)Open(UIType.Game);
		return screen.textChapter.text + " " + screen.textStar2.text + " " + screen.textStar3.text;
	}

	[Fact]
	public void ShowsTheLevel() {
		Assert.Equal(green, Play(0).textChapter.color);
		// Normal level 0 takes the limits {3,2} and is shown one-based, as level 1.
		Assert.Equal("Level 1 < 3 < 2", Shown());
		Assert.True(UIBottomBar.Instance.aniStep.activeSelf && UITopBar.Instance.btnInBattle.activeSelf);
		Assert.NotEqual(green, Play(-2, ChapterMode.Hard).textChapter.color);
		// Level -2 keeps zero limits; the screen shows ∞ for both and the map editor title.
		Assert.Equal("Level Map Editor ∞ ∞", Shown());
	}

	[Fact]
	public void LanguageChangeRetitles() {
		Play(0);
		Localization.Instance.CurrentLanguage = SystemLanguage.ChineseSimplified;
		Assert.Equal("关卡 1 < 3 < 2", Shown());
	}

	[Fact]
	public async Task RestartReplaysAndCountsMovesTowardAnAd() {
		// Ads are not ready here. Four restarts of Hard level 5, with limits {4,3}, open no tip
		// until the fourth one is done.
		Advertisement.isInitialized = false;
		for(int step = 0; step < 4; step++) {
			Assert.Null(Open(UIType.Tip));
			UIGame screen = Play(4, ChapterMode.Hard, step);
			screen.ShowLose();
			screen.OnClickBtnRestart();
			// Restart closes both screens at once; the Game screen comes back only after a delay.
			Assert.Null(Open(UIType.Game) ?? Open(UIType.GameResultLose));
			await Task.Delay(300);
			Assert.Equal("Level 5 < 4 < 3", Shown());
		}
		Assert.NotNull(Open(UIType.Tip));
	}

	[Fact]
	public async Task NextLevelPlaysOnOrReturns() {
		Play(0).OnClickBtnNextLevel();
		await Task.Delay(300);
		Assert.Equal("Level 2 < 3 < 2", Shown());
		// Hard level 29 is the last of the 30, so next level returns to the map title with this
		// level's result.
		Play(29, ChapterMode.Hard).OnClickBtnNextLevel();
		Assert.Equal(29, ((GameResult)Open(UIType.MapTitle).data).level);
		Play(-2, ChapterMode.Hard).OnClickBtnNextLevel();
		await Task.Delay(1000);
		Assert.Equal("Level 0 ∞ ∞", Shown());
		Assert.Equal(green, ((UIGame)Open(UIType.Game)).textChapter.color);
	}

	[Fact]
	public void ReturnOpensTheMapTitle() {
		Play(3).OnClickBtnReturn();
		// GameResult is a record, so equality compares the level and the win flag.
		Assert.Equal(new GameResult(3, true), Open(UIType.MapTitle).data);
		Assert.Null(Open(UIType.Game));
		Play(-1).OnClickBtnReturn();
		Assert.Null(Open(UIType.MapTitle).data);
	}

	[Fact]
	public async Task AdsRunTheActionWhetherOrNotTheyPlay() {
		Advertisement.isInitialized = false;
		Play(-1).OnClickBtnNextLevel();
		Assert.Null(Open(UIType.Tip));
		Play(0).OnClickBtnNextLevel();
		// With ads not ready, next level closes the screen and opens a tip instead.
		Assert.StartsWith("ads not", (string)Open(UIType.Tip).data);
		Assert.Null(Open(UIType.Game));
		UIManager.CloseAllPopupUI();
		AdsManager.NoUnityAds = true;
		Play(0).OnClickBtnNextLevel();
		Assert.Null(Open(UIType.Game) ?? Open(UIType.Tip));
		await Task.Delay(300);
	}

	[Fact]
	public void GuideOpensOnTheBackground() {
		Play(0).OnClickBtnGuide();
		// A BackGround screen is not closed by CloseAllPopupUI.
		Assert.Equal(CanvasType.BackGround, Open(UIType.Guide).canvas);
	}

	[Fact]
	public void WinAndLoseOpenAsPopups() {
		UIGame screen = Play(0);
		screen.ShowCongratulations();
		screen.ShowLose();
		Assert.Equal((CanvasType.TopUI, CanvasType.TopUI), (Open(UIType.GameResultWin).canvas, Open(UIType.GameResultLose).canvas));
	}

	[Fact]
	public void LeavingTurnsTheBarsOffAndIgnoresLanguage() {
		UIGame screen = Play(0);
		UIManager.DestroyUI(UIType.Game);
		// Once the stub has run OnDestroy, both bars are off, and a later language change leaves
		// this title in English.
		Assert.False(UIBottomBar.Instance.aniStep.activeSelf || UITopBar.Instance.btnInBattle.activeSelf);
		Localization.Instance.CurrentLanguage = SystemLanguage.ChineseSimplified;
		Assert.Equal("Level 1", screen.textChapter.text);
	}

	[Fact]
	public void StartSetsUpAdsBarsAndMapTitle() {
		Advertisement.isInitialized = false;
		UIManager.DestroyUI(UIType.MapTitle);
		GameObject main = new GameObject();
		main.AddComponent<Main>();
		Assert.True(Advertisement.isInitialized && Open(UIType.MapTitle) != null);
		// Main.Start adds both bars to its own GameObject, so both share main.
		Assert.True(UIBottomBar.Instance.gameObject == main && UITopBar.Instance.gameObject == main);
	}
}
