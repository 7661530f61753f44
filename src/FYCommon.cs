/*
 * Runs a callback after a delay and looks up a text in English or Chinese by the current language.
 */
using GameToolkit.Localization;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace FYCommon {
	public static class TimerManager {
		public static void SetTimeout(float seconds, Action action) {
			// The action runs on a thread-pool thread once the delay ends, not on the caller's
			// thread.
			Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(task => action());
		}
	}

	public static class DataManager {
		private static readonly Dictionary<string, string[]> texts = new Dictionary<string, string[]> {
			{ "Level", new[] { "Level", "关卡" } },
			{ "MapEditorLevelTitle", new[] { "Map Editor", "地图编辑器" } }
		};

		public static string GetText(string key) {
			return texts[key][Localization.Instance.CurrentLanguage == SystemLanguage.English ? 0 : 1];
		}
	}
}
