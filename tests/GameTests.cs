/*
 * Drives the example scene through Program's helpers and checks the menu, language, picture
 * download, Fiksu setup and spinner results. The static constructor points persistent data at a
 * fresh temp folder and builds the scene once. Because of that, all facts share one scene in any
 * order, and several reset the state they rely on.
 */
using System;
using System.IO;
using GarviZoTranslator;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;
using static Program;

// One class, as the engine's state is static.
public class GameTests {

	static readonly string Temp = Directory.CreateTempSubdirectory().FullName + "/";

	static GameTests() {
		// Set before BuildScene so Progress.txt and the ProfilePic files land in the temp folder
		// that the asserts read.
		Application.persistentDataPath = Temp;
		BuildScene();
	}

	[Fact]
	public void ShowLangMenu() {
		Translator.UseLanguage("en");
		Label.text = null;
		Press("ShowLangMenu", "");
		Assert.Equal("Localization", GameEngine.CurrentLayer);
		Assert.Equal(CircleDLLV2.backend.control.Menus.Localizations, Utility.CurMenu);
		Assert.Equal("Choose a language", Label.text);
	}

	[Fact]
	public void ChangeLang() {
		Press("ShowLangMenu", "");
		Press("ChangeLang", "fr");
		Assert.Equal("fr", File.ReadAllText(Temp + "Progress.txt"));
		Assert.Equal("Choisissez une langue", Label.text);
		Assert.Equal("fr", Menu.LangFlag.sprite.name);
		Assert.False(Menu.LangMenuParentObj.activeSelf);
		// With no texts for "xx", GetText returns the key, so the label reads "Title".
		Press("ChangeLang", "xx");
		Assert.Equal("Title", Label.text);
		Assert.Null(Menu.LangFlag.sprite);
	}

	[Fact]
	public void HideAndCloseLangMenu() {
		Press("ShowLangMenu", "");
		Press("HideLangMenu", "");
		Assert.False(Menu.LangMenuParentObj.activeSelf);
		Press("CloseLangMenu", "");
		Assert.Equal("Localization", Utility.LastLayer);
	}

	/// <summary>
	/// Writes the bytes to a file named by the id (none when null, so the download fails), points
	/// the picture at it by file URL, and plays the download to the end before reading the shown
	/// texture.
	/// </summary>
	static Texture2D Download(string id, byte[] bytes, bool isOwn = true) {
		if (bytes != null)
			File.WriteAllBytes(Temp + id, bytes);
		Picture.FBID = id;
		Picture.URL = new Uri(Temp + id).AbsoluteUri;
		Picture.StartCoroutine(Picture.DownloandMyImage(isOwn));
		Play();
		return Picture.UImage.material.GetTexture("_MainTex");
	}

	[Fact]
	public void ShowFacebookPicture() {
		Utility.IsMyImageFirstTime = true;
		Assert.Equal(new byte[] { 7 }, Download("7", new byte[] { 7 }).GetRawTextureData());
		Assert.Equal(new byte[] { 7 }, File.ReadAllBytes(Temp + "ProfilePic/7.jpg"));
	}

	[Fact]
	public void PictureDownloadsOnlyUntilOneSucceeds() {
		Texture2D shown = new Texture2D(2, 2);
		Picture.UImage.material.SetTexture("_MainTex", shown);
		Utility.IsMyImageFirstTime = true;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// The missing file makes WWW report an error, so the old texture stays and a warning is
		// logged.
		Assert.Same(shown, Download("6", null));
		Assert.Contains("Warning: Downlaod image ERROR", log.ToString());
		Download("5", new byte[] { 4 });
		// After the first success for id 5, the test expects neither a repeat nor a friend-list
		// download to rewrite the saved file, so it keeps byte 4.
		Download("5", new byte[] { 5 });
		Utility.IsFriendListFirstTime = false;
		Download("5", new byte[] { 5 }, false);
		Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(Temp + "ProfilePic/5.jpg"));
	}

	[Fact]
	public void StartFiksu() {
		FiksuProvider.Launch(InAppKeys);
		Assert.Equal(false, Fiksu.Options[Fiksu.DebugModeEnabledKey]);
		Assert.Equal(new[] { "game.coins100", "game.noads" }, Fiksu.Options[Fiksu.ProductIdentifiersKey]);
		Assert.True(Fiksu.IsAppTrackingEnabled());
	}

	[Fact]
	public void FiksuMissingKeyTestModeAndLaunchBeforeInitialize() {
		Directory.CreateDirectory(Temp + "Resources");
		File.WriteAllText(Temp + "Resources/LocalParameters.xml", "<p><fiksuTestMode>TRUE</fiksuTestMode><noAds>a</noAds></p>");
		string dataPath = Application.dataPath;
		Application.dataPath = Temp;
		// Resources now read from the temp folder; Options is cleared after Launch so the asserts
		// see only what the following Initialize sets.
		FiksuProvider.Launch(InAppKeys);
		Fiksu.Options = null;
		new GameObject("Fiksu").AddComponent<FiksuProvider>().Initialize(null, null);
		Application.dataPath = dataPath;
		Assert.Equal(new[] { null, "a" }, Fiksu.Options[Fiksu.ProductIdentifiersKey]);
		Assert.Equal(true, Fiksu.Options[Fiksu.DebugModeEnabledKey]);
	}

	[Fact]
	public void Spin() {
		float angle = Spinner.transform.eulerAngles.z;
		MonoBehaviour.PlayFrame(0.5f);
		// At speed 90 and a 0.5 s frame, the angle is expected to fall by 45, to three decimals.
		Assert.Equal(angle - 45, Spinner.transform.eulerAngles.z, 3);
	}
}
