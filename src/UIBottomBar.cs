/*
 * Registers itself as Instance on start; SetAniStep shows or hides aniStep.
 */
using UnityEngine;

public class UIBottomBar : MonoBehaviour {
	public static UIBottomBar Instance;

	public GameObject aniStep;

	private void Start() {
		Instance = this;
	}

	public void SetAniStep(bool show) {
		aniStep.SetActive(show);
	}
}
