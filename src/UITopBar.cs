/*
 * Registers itself as Instance on start; ShowBtnInBattle shows or hides btnInBattle.
 */
using UnityEngine;

public class UITopBar : MonoBehaviour {
	public static UITopBar Instance;

	public GameObject btnInBattle;

	private void Start() {
		Instance = this;
	}

	public void ShowBtnInBattle(bool show) {
		btnInBattle.SetActive(show);
	}
}
