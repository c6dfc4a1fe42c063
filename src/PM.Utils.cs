/*
 * A debug flag, initially true, and a plain Unity log call.
 */
namespace PM.Utils {
	public static class PMLogger {
		public static bool DEBUG = true;

		public static void Log(string message) => UnityEngine.Debug.Log(message);
	}
}
