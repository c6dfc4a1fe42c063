using System.Xml.Linq;
using UnityEngine;

public static class PluginManager {
	// The text of the key's tag in Resources/LocalParameters.xml, or null where there is none.
	public static string GetLocalParameter(string key) {
		TextAsset parameters = (TextAsset)Resources.Load("LocalParameters", typeof(TextAsset));
		return (string)XDocument.Parse(parameters.text).Root.Element(key);
	}
}

public interface IProvider {
	void Initialize(Transform parent, string[] ids);
}

public delegate void AdAction();
