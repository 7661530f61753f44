/*
 * Keeps at most one open screen per type in openUIs. Opening a type first closes its old screen,
 * and closing all popups removes only TopUI screens.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FYUI {
	public enum UIType { Game, MapTitle, Guide, Tip, GameResultWin, GameResultLose }

	public enum CanvasType { BackGround, TopUI }

	public class UIBase : MonoBehaviour {
		public UIType type;

		public CanvasType canvas;

		public object data;

		protected virtual void Start() {
		}

		protected virtual void OnDestroy() {
		}
	}

	public static class UIManager {
		public static Dictionary<UIType, UIBase> openUIs = new Dictionary<UIType, UIBase>();

		public static UIBase OpenUI(UIType type, CanvasType canvas, object data = null) {
			DestroyUI(type);
			// The class is looked up by name with no namespace, so UIType.Game gives "UIGame";
			// with no match a plain UIBase is added.
			UIBase ui = (UIBase)new GameObject().AddComponent(System.Type.GetType("UI" + type) ?? typeof(UIBase));
			ui.type = type;
			ui.canvas = canvas;
			ui.data = data;
			openUIs[type] = ui;
			return ui;
		}

		public static void DestroyUI(UIType type) {
			if(openUIs.Remove(type, out UIBase ui)) {
				Object.Destroy(ui);
			}
		}

		public static void CloseAllPopupUI() {
			// Copying the values first keeps DestroyUI from changing the dictionary while it is
			// being enumerated.
			foreach(UIBase ui in new List<UIBase>(openUIs.Values)) {
				if(ui.canvas == CanvasType.TopUI) {
					DestroyUI(ui.type);
				}
			}
		}
	}
}
