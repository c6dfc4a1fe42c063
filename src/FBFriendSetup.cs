using UnityEngine;
using System.Collections;
using IxlaVel.Gaming.Engine;
using GarviZoTranslator;
using IxlaVel.Gaming.Engine.IO;
using File = IxlaVel.Gaming.Engine.IO.File;

public class FBFriendSetup : MonoBehaviour {

	public TextMesh FBName;

	public TextMesh Score;

	public Renderer UImage;

	public Button BTN;

	public string FBID;

	public string URL;

	public TextTranslator ChallTextTT;

	/// <summary>
	/// Shows the stored fb user image if it exists in the device, then downloads and stores a fresh copy when needed.
	/// </summary>
	/// <param name="isOwn">True if you wants to download own user image, Otherwise false.</param>
	/// <returns></returns>
	public IEnumerator DownloandMyImage(bool isOwn = false) {
		if (ChallTextTT != null)
			ChallTextTT.Refresh ();
		string location = File.DataPath + "ProfilePic/";
		string fileName = FBID + ".jpg";

		// Shows the saved copy at once, so the old picture stays up if the download fails.
		if (File.FileExists(location, fileName))
			SetProfileImage(location + fileName);
		
		if (!string.IsNullOrEmpty(URL)) {
			
			// Only the first call for each case downloads; later calls keep the cached picture
			// shown above. Own pictures skip the download once IsMyImageFirstTime is false.
			if (!Singleton<GUtility>.Me.IsMyImageFirstTime && isOwn)
				yield break;
			if (!isOwn && !Singleton<GUtility>.Me.IsFriendListFirstTime)
				yield break;
			WWW www = new WWW(URL);
			
			yield return www;
			if (string.IsNullOrEmpty(www.error)) {
				// The own-image flag is cleared only after a successful download, so a failed
				// fetch is retried on the next call.
				if (isOwn)
					Singleton<GUtility>.Me.IsMyImageFirstTime = false;
				byte[] fileData = www.bytes;
				File.WriteFile(location, fileName, fileData);
				// The one-unit wait runs after the write and before the reload.
				yield return StartCoroutine(GameEngine.Wait(1));
				SetProfileImage(location + fileName);
			} else {
				MyDebug.LogWarning("Downlaod image ERROR: " + www.error);
			}
		}
	}

	void SetProfileImage(string fileName) {
		if (ChallTextTT != null)
			ChallTextTT.Refresh ();
		Texture2D profilePic = null;
		if (!string.IsNullOrEmpty(fileName))
			profilePic = Image.LoadTextrure(fileName);
		// A missing or unreadable file leaves the current texture unchanged.
		if (profilePic != null) {
			UImage.material.SetTexture("_MainTex", profilePic);
		}
	}
}
