// Stand-in for the Unity engine, UnityEngine.UI, Unity Ads and Unity Analytics: only what the game calls.
using System;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Runs OnDestroy at once here; Unity defers destruction until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			Send(obj, "OnDestroy");
		}

		internal static void Send(Object obj, string message) {
			obj.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(obj, null);
		}
	}

	public class MonoBehaviour : Object {
		public GameObject gameObject;
	}

	public class GameObject : Object {
		public bool activeSelf = true;

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : MonoBehaviour {
			return (T)AddComponent(typeof(T));
		}

		public MonoBehaviour AddComponent(Type type) {
			MonoBehaviour component = (MonoBehaviour)Activator.CreateInstance(type);
			foreach(FieldInfo field in type.GetFields()) {
				if(typeof(Object).IsAssignableFrom(field.FieldType)) {
					// Fills each public Object-typed field with a new instance; Unity leaves such
					// fields unassigned.
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
				}
			}
			component.gameObject = this;
			// Start runs at once here; Unity calls it later, just before the first frame update.
			Send(component, "Start");
			return component;
		}
	}

	public record struct Color(float r, float g, float b);

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public enum SystemLanguage { English, ChineseSimplified }
}

namespace UnityEngine.UI {
	public class Text : Object {
		public string text;
		public Color color;
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isInitialized;

		public static void Initialize(string gameId) {
			isInitialized = true;
		}

		public static bool IsReady(string placementId) {
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions options) {
			options.resultCallback(ShowResult.Finished);
		}
	}
}

namespace UnityEngine.Analytics {
	public enum AdvertisingNetwork { UnityAds }

	public static class AnalyticsEvent {
		public static void AdOffer(bool rewarded, AdvertisingNetwork network, string placementId) {
			Debug.Log("AdOffer " + placementId);
		}

		public static void AdStart(bool rewarded, AdvertisingNetwork network, string placementId) {
			Debug.Log("AdStart " + placementId);
		}

		public static void AdComplete(bool rewarded, AdvertisingNetwork network, string placementId) {
			Debug.Log("AdComplete " + placementId);
		}
	}
}
