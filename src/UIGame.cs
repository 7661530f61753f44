/*
 * The in-level heads-up display shows the level title, a title color for the chapter mode and the
 * two star thresholds, and handles the restart, next-level and return buttons. Each button may
 * first show an ad, based on AdsManager's trigger counter, and then runs its matching Do method.
 * Each Do method removes this UI and the current Game, then either builds a new Game after a short
 * timer or opens the map title screen. SetGame must run before OnRefreshText, because the text
 * reads game.
 */
using FYCommon;
using FYUI;
using GameToolkit.Localization;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class UIGame : UIBase {
	private delegate void AdsCallback();

	protected Game game;

	public GameObject uiCongratulations;

	public GameObject uiLose;

	public Text textChapter;

	public Text textStar3;

	public Text textStar2;

	private AdsCallback adsCallback;

	protected override void Start() {
		base.Start();
		Localization.Instance.LocaleChanged += OnRefreshText;
	}

	public void SetGame(Game game) {
		this.game = game;
		OnRefreshText();
		if(game.CurMode == UILevelMap.ChapterMode.Normal) {
			textChapter.color = new Color(0.42352942f, 0.8745098f, 0.3882353f);
		} else {
			textChapter.color = new Color(0.08627451f, 0.73333335f, 0.9254902f);
		}
		// A value of zero or less shows ∞. For example, a value of 12 shows "< 12".
		if(game.StarInfo[1] > 0) {
			textStar2.text = "< " + game.StarInfo[1];
		} else {
			textStar2.text = "∞";
		}
		if(game.StarInfo[2] > 0) {
			textStar3.text = "< " + game.StarInfo[2];
		} else {
			textStar3.text = "∞";
		}
		UIBottomBar.Instance.SetAniStep(true);
		UITopBar.Instance.ShowBtnInBattle(true);
	}

	public void OnRefreshText(object sender = null, LocaleChangedEventArgs e = null) {
		// Level -2 shows the editor title. Other levels are shown 1-based, so CurLevel 4 shows
		// "Level 5".
		if(game.CurLevel == -2) {
			textChapter.text = DataManager.GetText("Level") + " " + DataManager.GetText("MapEditorLevelTitle");
		} else {
			textChapter.text = DataManager.GetText("Level") + " " + (game.CurLevel + 1);
		}
	}

	public void OnClickBtnRestart() {
		// The && short-circuits, so a restart before any step neither adds 0.4 to the ad counter
		// nor shows an ad.
		if(game.CurStep > 0 && CheckAds(0.4f, false)) {
			PlayAds(DoRestart);
			return;
		}
		DoRestart();
	}

	private void DoRestart() {
		UIManager.DestroyUI(type);
		UIManager.CloseAllPopupUI();
		// These values are copied before game.Destroy() so the delayed constructor can rebuild the
		// same level.
		int level = game.CurLevel;
		string customMapCode = game.customMapCode;
		UILevelMap.ChapterMode mode = game.CurMode;
		game.Destroy();
		TimerManager.SetTimeout(0.2f, delegate {
			game = new Game(level, mode, customMapCode);
		});
	}

	public void OnClickBtnNextLevel() {
		if(CheckAds(1f, false)) {
			PlayAds(DoNextLevel);
		} else {
			DoNextLevel();
		}
	}

	private void DoNextLevel() {
		int level = game.CurLevel;
		// Level -2, or a level past the last one (CHAPTER_COUNT_PER_MODE * LEVEL_COUNT_PER_CHAPTER
		// levels in total), returns to the map instead of starting another game.
		if(level == -2 || level + 1 >= UILevelMap.CHAPTER_COUNT_PER_MODE * UILevelMap.LEVEL_COUNT_PER_CHAPTER) {
			DoReturn();
			return;
		}
		UIManager.DestroyUI(type);
		UIManager.CloseAllPopupUI();
		UILevelMap.ChapterMode mode = game.CurMode;
		game.Destroy();
		TimerManager.SetTimeout(0.2f, delegate {
			game = new Game(level + 1, mode, string.Empty);
		});
	}

	public virtual void OnClickBtnReturn() {
		if(game.CurStep > 0 && CheckAds(0.5f, false)) {
			PlayAds(DoReturn);
		} else {
			DoReturn();
		}
	}

	private void DoReturn() {
		int level = game.CurLevel;
		string customMapCode = game.customMapCode;
		// The win result is captured before Destroy and passed to the map title for ordinary
		// levels.
		GameResult data = new GameResult(game.CurLevel, game.IsWin);
		UIManager.DestroyUI(type);
		game.Destroy();
		UIManager.CloseAllPopupUI();
		// Level -2 reopens the same custom map as level -1 after 0.8 seconds. Level -1 opens the
		// map title with no result data.
		if(level == -2) {
			TimerManager.SetTimeout(0.8f, delegate {
				new Game(-1, UILevelMap.ChapterMode.Normal, customMapCode);
			});
		} else if(level == -1) {
			UIManager.OpenUI(UIType.MapTitle, CanvasType.BackGround, null);
		} else {
			UIManager.OpenUI(UIType.MapTitle, CanvasType.BackGround, data);
		}
	}

	/// <summary>
	/// Negative levels never count toward ads. For other levels, value is the weight handed to
	/// AdsManager.AddAndCheckTrigger.
	/// </summary>
	private bool CheckAds(float value, bool onlyAdd = false) {
		if(game != null && game.CurLevel < 0) {
			return false;
		}
		return AdsManager.AddAndCheckTrigger(value, onlyAdd);
	}

	/// <summary>
	/// The action is stored in the field so HandleShowAdsResult can run it after the ad. If ads are
	/// off, not initialized or not ready, the action runs at once.
	/// </summary>
	private void PlayAds(AdsCallback adsCallback) {
		if(AdsManager.NoUnityAds) {
			adsCallback.Invoke();
			AdsManager.PlayLevelAds();
		} else {
			this.adsCallback = adsCallback;
			AnalyticsEvent.AdOffer(false, AdvertisingNetwork.UnityAds, Main.AdsPlacementIDs);
			if(Advertisement.isInitialized && Advertisement.IsReady(Main.AdsPlacementIDs)) {
				ShowOptions options = new ShowOptions();
				options.resultCallback = HandleShowAdsResult;
				Advertisement.Show(Main.AdsPlacementIDs, options);
				AnalyticsEvent.AdStart(false, AdvertisingNetwork.UnityAds, Main.AdsPlacementIDs);
			} else {
				adsCallback.Invoke();
				if(!Advertisement.isInitialized) {
					string s = "ads not initialized:AdsGameIDs(" + Main.AdsGameIDs;
					Debug.LogError(s);
					UIManager.OpenUI(UIType.Tip, CanvasType.TopUI, s);
				}
				if(!Advertisement.IsReady(Main.AdsPlacementIDs)) {
					string s2 = "ads not IsReady:AdsPlacementIDs(" + Main.AdsPlacementIDs;
					Debug.LogError(s2);
					UIManager.OpenUI(UIType.Tip, CanvasType.TopUI, s2);
				}
			}
		}
	}

	/// <summary>
	/// The stored action runs for every result, including Skipped and Failed.
	/// </summary>
	private void HandleShowAdsResult(ShowResult result) {
		adsCallback.Invoke();
		switch(result) {
			case ShowResult.Finished:
				AnalyticsEvent.AdComplete(false, AdvertisingNetwork.UnityAds, Main.AdsPlacementIDs);
				Debug.Log("Video completed.");
				break;
			case ShowResult.Skipped:
				Debug.Log("Video skipped");
				break;
			case ShowResult.Failed:
				Debug.LogError("Video failed to show.");
				break;
		}
	}

	public void OnClickBtnGuide() {
		UIManager.OpenUI(UIType.Guide, CanvasType.BackGround);
	}

	public void ShowCongratulations() {
		UIManager.OpenUI(UIType.GameResultWin, CanvasType.TopUI);
	}

	public void ShowLose() {
		UIManager.OpenUI(UIType.GameResultLose, CanvasType.TopUI);
	}

	/// <summary>
	/// This undoes the bar changes made in SetGame and removes the locale handler added in Start.
	/// </summary>
	protected override void OnDestroy() {
		if(UIBottomBar.Instance != null) {
			UIBottomBar.Instance.SetAniStep(false);
		}
		if(UITopBar.Instance != null) {
			UITopBar.Instance.ShowBtnInBattle(false);
		}
		Localization.Instance.LocaleChanged -= OnRefreshText;
		base.OnDestroy();
	}
}
