/*
 * Wraps disk access for the engine. Paths are joined by plain concatenation, so DataPath ends in a
 * slash. WriteFile creates the folder first and overwrites an existing file.
 */
using UnityEngine;

namespace IxlaVel.Gaming.Engine.IO {
	public static class File {
		public static string DataPath => Application.persistentDataPath + "/";

		public static bool FileExists(string location, string name) => System.IO.File.Exists(location + name);

		public static void WriteFile(string location, string name, byte[] bytes) {
			System.IO.Directory.CreateDirectory(location);
			System.IO.File.WriteAllBytes(location + name, bytes);
		}
	}

	public static class Image {
		// The file's picture, or null where the file is missing or holds none.
		public static Texture2D LoadTextrure(string path) {
			Texture2D texture = new Texture2D(2, 2);
			return System.IO.File.Exists(path) && texture.LoadImage(System.IO.File.ReadAllBytes(path)) ? texture : null;
		}
	}
}
