// Stand-in for the GameToolkit Localization package: only what the game calls.
using System;
using UnityEngine;

namespace GameToolkit.Localization {
	public class LocaleChangedEventArgs : EventArgs {
	}

	public class Localization {
		public static readonly Localization Instance = new Localization();

		public event EventHandler<LocaleChangedEventArgs> LocaleChanged;

		private SystemLanguage currentLanguage;

		public SystemLanguage CurrentLanguage {
			get { return currentLanguage; }
			set {
				currentLanguage = value;
				LocaleChanged?.Invoke(this, new LocaleChangedEventArgs());
			}
		}
	}
}
