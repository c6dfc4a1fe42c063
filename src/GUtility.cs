/*
 * Holds the scene's shared menu state and the helpers the menus call. The helpers save the
 * language code as UTF-8 to Progress.txt in the persistent data folder, refresh every
 * TextTranslator, fade the tint's alpha and scale lists of objects. Fades and punches both use
 * Tween, which sets an interpolated value each frame and the exact end value last. The fades start
 * their coroutine on this component, while the punch methods return theirs for the caller to
 * start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CircleDLLV2.backend.control;
using GarviZoTranslator;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using File = IxlaVel.Gaming.Engine.IO.File;

// The scene's shared state and the helpers that the menus use.
public class GUtility : Singleton<GUtility> {
	public bool IsMyImageFirstTime = true, IsFriendListFirstTime = true;
	public Menus CurMenu;
	public string LastMenu, LastLayer;
	public SpriteRenderer FakeTint;

	public void SavePProgres() =>
		File.WriteFile(File.DataPath, "Progress.txt", System.Text.Encoding.UTF8.GetBytes(Translator.usedLanguage));

	public void UpdateButtonStrings() {
		foreach (TextTranslator tt in FindObjectsOfType<TextTranslator>())
			tt.Refresh();
	}

	public void FadeInFakeTint(float time) => StartCoroutine(Tween(FakeTint.color.a, 1, time, SetTintAlpha));

	public void FadeOutFakeTint(float time) => StartCoroutine(Tween(FakeTint.color.a, 0, time, SetTintAlpha));

	public void ScaleObjTo_1_1_1_forLang(List<GameObject> objects) => SetScale(objects, 1);

	public void ScaleObjTo_0_0_1_forLang(List<GameObject> objects) => SetScale(objects, 0);

	public IEnumerator PunchInObjects(List<GameObject> objects) => Tween(0, 1, 0.2f, scale => SetScale(objects, scale));

	public IEnumerator PunchOutObjects(List<GameObject> objects) => Tween(1, 0, 0.2f, scale => SetScale(objects, scale));

	public void OnScreenChange(string screen, string state) => MyDebug.Log(screen + " " + state);

	void SetTintAlpha(float alpha) {
		Color color = FakeTint.color;
		color.a = alpha;
		FakeTint.color = color;
	}

	static void SetScale(List<GameObject> objects, float scale) {
		foreach (GameObject obj in objects)
			obj.transform.localScale = new Vector3(scale, scale, 1);
	}

	/// <summary>
	/// With 0.2 s and 0.02 s frames it sets roughly 0, 0.1, … 0.9 over about ten frames, then
	/// exactly 1; a zero time skips the loop, which avoids dividing by it, and sets the end at
	/// once.
	/// </summary>
	static IEnumerator Tween(float from, float to, float time, Action<float> set) {
		for (float passed = 0; passed < time; passed += Time.deltaTime) {
			set(from + (to - from) * passed / time);
			yield return null;
		}
		set(to);
	}
}
