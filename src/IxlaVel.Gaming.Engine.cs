using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IxlaVel.Gaming.Engine {
	public static class GameEngine {
		public static string CurrentLayer;

		// Yields frames until that many seconds of frame time have passed.
		public static IEnumerator Wait(float seconds) {
			for (float passed = 0; passed < seconds; passed += Time.deltaTime)
				yield return null;
		}
	}

	// The scene's one T, known once its Awake has run.
	public class Singleton<T> : MonoBehaviour where T : Singleton<T> {
		public static T Me { get; private set; }

		protected void Awake() => Me = (T)this;
	}

	public static class SingletonAuto<T> where T : new() {
		static T me;
		public static T Me => me == null ? me = new T() : me;
	}

	public record Notification(object sender, string name, object data);

	public class NotificationCentre {
		List<(MonoBehaviour observer, string name)> observers = new List<(MonoBehaviour, string)>();

		public void AddObserver(MonoBehaviour observer, string name) => observers.Add((observer, name));

		// Calls each observer's method of that name; an IEnumerator it returns runs as its coroutine.
		public void PostNotification(Notification n) {
			foreach ((MonoBehaviour observer, string name) in observers.Where(o => o.name == n.name)) {
				IEnumerator routine = observer.GetType().GetMethod(name).Invoke(observer, new[] { n.data }) as IEnumerator;
				if (routine != null)
					observer.StartCoroutine(routine);
			}
		}
	}

	public static class MyDebug {
		public static void Log(object message) => Debug.Log(message);
		public static void LogWarning(object message) => Debug.LogWarning(message);
	}

	public class Button : MonoBehaviour { }
}
