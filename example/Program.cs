// The host's part (Unity's in the game): builds the scene, plays frames, takes button presses.
using System;
using System.Collections.Generic;
using GarviZoTranslator;
using IxlaVel.Gaming.Common.GUI.Buttons;
using IxlaVel.Gaming.Engine;
using UnityEngine;

public static class Program {
	public static readonly string[] InAppKeys = { "coins100", "noAds" };
	public static GUtility Utility;
	public static LangMenu Menu;
	public static TextMesh Label;
	public static FBFriendSetup Picture;
	public static RotateScript Spinner;

	/// <summary>
	/// Must run before anything reads these static fields; each component's Awake runs as it is
	/// added, so GUtility is the Singleton's Me from here on.
	/// </summary>
	public static void BuildScene() {
		Translator.UseLanguage("en");
		Utility = new GameObject("GUtility").AddComponent<GUtility>();
		Utility.FakeTint = new GameObject("FakeTint").AddComponent<SpriteRenderer>();
		Menu = new GameObject("LangMenu").AddComponent<LangMenu>();
		Menu.LangFlag = new GameObject("LangFlag").AddComponent<SpriteRenderer>();
		Menu.LangMenuParentObj = new GameObject("LangMenuParent");
		Menu.LangMenuParentObj.SetActive(false);
		Menu.PumpObjects = new List<GameObject> { new GameObject("Title"), new GameObject("en"), new GameObject("fr") };
		foreach (GameObject obj in Menu.PumpObjects)
			obj.transform.parent = Menu.LangMenuParentObj.transform;
		// The Title's TextMesh, rewritten through its TextTranslator key by UpdateButtonStrings;
		// with no text for "Title" it shows the key itself.
		Label = Menu.PumpObjects[0].AddComponent<TextMesh>();
		Menu.PumpObjects[0].AddComponent<TextTranslator>().key = "Title";
		Picture = new GameObject("FBFriend").AddComponent<FBFriendSetup>();
		Picture.UImage = Picture.gameObject.AddComponent<Renderer>();
		new GameObject("Fiksu").AddComponent<FiksuProvider>().Initialize(null, InAppKeys);
		Spinner = new GameObject("Spinner").AddComponent<RotateScript>();
		Spinner.speed = 90;
	}

	public static void Play() {
		// Plays 0.02-second frames until no coroutine remains; at least one frame always plays, so
		// FixedUpdate handlers advance even when idle.
		while (MonoBehaviour.PlayFrame(0.02f)) { }
	}

	public static void Press(string notification, string button) {
		// An unknown button name gets a new object of that name as its Container.
		GameObject pressed = Menu.PumpObjects.Find(obj => obj.name == button) ?? new GameObject(button);
		// The notification name is also the name of the observer method that is called; Play then
		// runs any coroutine that method started to its end.
		SingletonAuto<NotificationCentre>.Me.PostNotification(new Notification(pressed, notification, new ButtonEventArgs { Container = pressed }));
		Play();
	}

	static void Main(string[] args) {
		BuildScene();
		if (args.Length > 1) {
			Picture.FBID = args[0];
			Picture.URL = args[1];
			Picture.StartCoroutine(Picture.DownloandMyImage(true));
		}
		FiksuProvider.Launch(InAppKeys);
		// The first pass has an empty line, so the state prints once before any input; null at end
		// of input stops the loop.
		for (string line = ""; line != null; line = Console.ReadLine()) {
			// The added space keeps at least two words: "ShowLangMenu" gives button "", and
			// "ChangeLang fr" gives "fr".
			string[] words = (line.Trim() + " ").Split(' ');
			if (words[0] != "")
				Press(words[0], words[1]);
			else
				Play();
			Texture2D picture = Picture.UImage.material.GetTexture("_MainTex");
			Console.WriteLine("layer {0} | menu {1} | label {2} | flag {3} | tint {4} | picture {5} bytes | angle {6:0.0}",
				GameEngine.CurrentLayer, Menu.LangMenuParentObj.activeSelf ? "shown" : "hidden", Label.text,
				Menu.LangFlag.sprite?.name ?? "none", Utility.FakeTint.color.a, picture?.GetRawTextureData().Length ?? 0, Spinner.transform.eulerAngles.z);
		}
	}
}
