// Plays the engine's part: starts Main and level 1, presses the buttons and prints the screens.
using FYUI;
using System;
using System.Threading;
using UnityEngine;

new GameObject().AddComponent<Main>();
Print();
UIManager.DestroyUI(UIType.MapTitle);
new Game(0, UILevelMap.ChapterMode.Normal, string.Empty);
UIGame screen = (UIGame)UIManager.openUIs[UIType.Game];
screen.ShowCongratulations();
Print();
screen.OnClickBtnNextLevel();
Thread.Sleep(300);
Print();
((UIGame)UIManager.openUIs[UIType.Game]).OnClickBtnReturn();
Print();

static void Print() {
	foreach(UIBase ui in UIManager.openUIs.Values) {
		UIGame game = ui as UIGame;
		Console.WriteLine(ui.type + " " + (game == null ? ui.data : game.textChapter.text + ", stars " + game.textStar2.text + " " + game.textStar3.text));
	}
}
