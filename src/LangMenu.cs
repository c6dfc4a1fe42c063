/*
 * Drives the language menu through notifications. Showing it hides the settings menu, refreshes
 * the menu's translated texts and animates its objects in. Closing animates them out and posts a
 * notification to show the settings menu again. Picking a language switches the translator, saves
 * progress, updates button strings, swaps the flag sprite and then closes the menu. Shared
 * GUtility state and GameEngine.CurrentLayer change along the way, with CurrentLayer set to "Wait"
 * while the hide animation runs.
 */
using System.Collections;
using System.Collections.Generic;
using CircleDLLV2.backend.control;
using GarviZoTranslator;
using IxlaVel.Gaming.Common;
using IxlaVel.Gaming.Common.GUI.Buttons;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using UnityEngine.UI;

public class LangMenu : MonoBehaviour
{
    private TextTranslator[] LangMenuTTrans;
    public SpriteRenderer LangFlag;

    public GameObject LangMenuParentObj;
    public List<GameObject> PumpObjects;

    private void Awake()
    {
        // Registers for four notifications whose names match the public methods of this class.
        SingletonAuto<NotificationCentre>.Me.AddObserver(this, "ShowLangMenu");
        SingletonAuto<NotificationCentre>.Me.AddObserver(this, "CloseLangMenu");
        SingletonAuto<NotificationCentre>.Me.AddObserver(this, "HideLangMenu");

        SingletonAuto<NotificationCentre>.Me.AddObserver(this, "ChangeLang");
    }

    public void ChangeLang(ButtonEventArgs args)
    {
        // The language is the name of the pressed button's container GameObject, so a container
        // named "French" passes "French" to the translator.
        string language = args.Container.name;

        MyDebug.LogWarning(language);

        GarviZoTranslator.Translator.UseLanguage(language);
        Translator.UseLanguage(language);
       
        MyDebug.LogWarning(GarviZoTranslator.Translator.usedLanguage);

        Singleton<GUtility>.Me.SavePProgres();

        Singleton<GUtility>.Me.UpdateButtonStrings();

        ChangeFlag();
      

        // ChangeLang is not a coroutine, so the close sequence is started here and keeps running
        // after this method returns.
        StartCoroutine(CloseLangMenu(new ButtonEventArgs()));
    }
  

    public void ChangeFlag()
    {
        // If no sprite exists at this Resources path, the load gives null and the flag is left
        // with no sprite.
        string path = "LangFlag/" + GarviZoTranslator.Translator.usedLanguage;
       MyDebug.Log(path);

        LangFlag.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
    }

    public IEnumerator ShowLangMenu(ButtonEventArgs args)
    {
        SingletonAuto<NotificationCentre>.Me.PostNotification(new IxlaVel.Gaming.Engine.Notification(this, "HideSettingMenu", new ButtonEventArgs()));

        yield return StartCoroutine(GameEngine.Wait(0.24f));

        Singleton<GUtility>.Me.FadeInFakeTint(0.05f);

        yield return StartCoroutine(GameEngine.Wait(0.09f));

        Singleton<GUtility>.Me.ScaleObjTo_1_1_1_forLang(PumpObjects);


        LangMenuParentObj.SetActive(true);

        // The parent is activated first because GetComponentsInChildren skips inactive children by
        // default.
        LangMenuTTrans = LangMenuParentObj.transform.GetComponentsInChildren<TextTranslator>();

        foreach (TextTranslator tt in LangMenuTTrans)
        {
            tt.Refresh();
        }

        // After the texts refresh, this waits for the end of the frame before the pump objects go
        // back to zero scale for the punch-in animation.
        yield return new WaitForEndOfFrame();

        yield return StartCoroutine(GameEngine.Wait(0.1f));

        Singleton<GUtility>.Me.ScaleObjTo_0_0_1_forLang(PumpObjects);

        Singleton<GUtility>.Me.FadeOutFakeTint(0.05f);

        yield return StartCoroutine(GameEngine.Wait(0.09f));

        GameEngine.CurrentLayer = "Localization";

        Singleton<GUtility>.Me.CurMenu = Menus.Localizations;

        yield return StartCoroutine(Singleton<GUtility>.Me.PunchInObjects(PumpObjects));

        yield return StartCoroutine(GameEngine.Wait(0.29f));

        GameEngine.CurrentLayer = "Localization";

        Singleton<GUtility>.Me.OnScreenChange("Localization", "Open");
    }

    public IEnumerator HideLangMenu(ButtonEventArgs args)
    {
        // Both fields store the layer that was active before hiding, and CloseLangMenu later
        // replaces LastLayer with "Localization".
        Singleton<GUtility>.Me.LastMenu = GameEngine.CurrentLayer;
        Singleton<GUtility>.Me.LastLayer = GameEngine.CurrentLayer;
        GameEngine.CurrentLayer = "Wait";

        yield return StartCoroutine(Singleton<GUtility>.Me.PunchOutObjects(this.PumpObjects));

        yield return StartCoroutine(GameEngine.Wait(0.2f));

        LangMenuParentObj.SetActive(false);
        Singleton<GUtility>.Me.ScaleObjTo_0_0_1_forLang(PumpObjects);
    }

    public IEnumerator CloseLangMenu(ButtonEventArgs args)
    {
        yield return StartCoroutine(HideLangMenu(args));

        Singleton<GUtility>.Me.LastLayer = "Localization";

        SingletonAuto<NotificationCentre>.Me.PostNotification(new IxlaVel.Gaming.Engine.Notification(this, "ShowSettingMenu", new ButtonEventArgs()));

        Singleton<GUtility>.Me.OnScreenChange("Localization", "Closed");
    }

}
