/*
 * On start, initializes ads with the fixed id, attaches both bars to its own object and opens the
 * map title.
 */
using FYUI;
using UnityEngine;
using UnityEngine.Advertisements;

public class Main : MonoBehaviour {
	// Placeholder id.
	public const string AdsGameIDs = "0000000";

	public const string AdsPlacementIDs = "video";

	private void Start() {
		Advertisement.Initialize(AdsGameIDs);
		gameObject.AddComponent<UITopBar>();
		gameObject.AddComponent<UIBottomBar>();
		UIManager.OpenUI(UIType.MapTitle, CanvasType.BackGround);
	}
}
