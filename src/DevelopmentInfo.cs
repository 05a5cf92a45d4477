/*
 * Holds global build settings in static fields. As a singleton MonoBehaviour that survives scene
 * loads, it also draws a development watermark near the lower-right corner when the build is not a
 * release and the watermark flag is on.
 */
using System;
using UnityEngine;

public class DevelopmentInfo : Singleton2Mono<DevelopmentInfo>
{
    /// <summary>
    /// While this stays eRelease, OnGUI draws nothing, whatever isDisplayWarterMark says.
    /// </summary>
    public static BuildType buildType = BuildType.eRelease;
    public static bool forceChinese = true;

    public static bool isDisplayWarterMark = false;

    public static bool isForceCleanData = false;
    public static bool isUpdateDB = false;
    // The statistics server (outer-address lookup, upload): this machine.
    public static string dataServer = "http://127.0.0.1:8008";

    public string version = "0.9";
    /// <summary>
    /// Set when the component is created at run time, so it shows the run date rather than the
    /// build date.
    /// </summary>
    public string date = DateTime.Now.ToString("MM/dd/yyyy");
    public GUIStyle textStyle;

    public static DevelopmentInfo mInstance;

    void Awake()
    {
        // Keeps this object alive across scene loads before passing it to SetIntance.
        DontDestroyOnLoad(gameObject);
        SetIntance(this);
    }

	void Start () {
        // Overrides the font size, color and alignment of the assigned style each time the
        // component starts.
        textStyle.fontSize = 12;
        textStyle.normal.textColor = Color.white;
        textStyle.alignment = TextAnchor.MiddleRight;
	}
	
    void OnGUI()
    {
        if (buildType == BuildType.eRelease || !isDisplayWarterMark)
        {
            return;
        }

        string buildTypeString = string.Empty;
        // eTesting and ePlayer share one label. Any other type shows no suffix.
        switch (buildType)
        {
            case BuildType.eIndiecade:
                buildTypeString = " For IndieCade";
                break;
            case BuildType.eIGF:
                buildTypeString = " For IGF-China";
                break;
            case BuildType.eTesting:
            case BuildType.ePlayer:
                buildTypeString = " For Testing";
                break;
            case BuildType.eSonkwo:
                buildTypeString = " For Sonkwo";
                break;
            case BuildType.eGameConnection:
                buildTypeString = "For Game-Connection";
                break;
        }

        // The label box starts at 95% of the screen width and height and is 30 by 18 pixels, so it
        // sits at the lower-right edge with its text right-aligned.
        GUI.Label(
            new Rect(
                Screen.width * 0.95f,
                Screen.height * 0.95f,
                30,
                18),
            "Development Build" + buildTypeString + "[" + version + "] " + date + "\n Copyright 2012-2015 Jalravik Ltd. \nAll rights reserved.",
            textStyle);
    }
}
