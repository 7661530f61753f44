/*
 * Accumulates ad credit and reports true once it reaches 1, resetting it to 0; level ads only log
 * here.
 */
using UnityEngine;

public static class AdsManager {
	public static bool NoUnityAds;

	private static float count;

	public static bool AddAndCheckTrigger(float value, bool onlyAdd = false) {
		count += value;
		if(onlyAdd || count < 1) {
			return false;
		}
		count = 0;
		return true;
	}

	public static void PlayLevelAds() {
		Debug.Log("Level ad played.");
	}
}
