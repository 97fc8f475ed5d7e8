/*
 * Persistent back button for preview scenes. Create makes a new object that carries it, and Awake
 * keeps that object across loads and records the scene that is current at that moment. OnGUI shows
 * a green Back button in any other scene, and pressing it reloads that first scene.
 */
using UnityEngine;

public class WP8NativePreviewBackButton : WPNFeaturePreview {

    string initialSceneName = "scene";

    public WP8NativePreviewBackButton ()
    {
    }

    public static WP8NativePreviewBackButton Create()
    {
        var go = new GameObject ("BackButton");
        WP8NativePreviewBackButton comp = go.AddComponent<WP8NativePreviewBackButton> ();

        return comp;
    }

    void Awake()
    {
        DontDestroyOnLoad (gameObject);
        initialSceneName = Application.loadedLevelName;
    }

    void OnGUI()
    {
        // With a width of 120, the button is 48 tall and sits 24 from the top, with its left edge
        // 144 from the right edge of the screen.
        float buttonWidth = 120;
        float buttonHeight = buttonWidth*.4f;
        float left = Screen.width - buttonWidth * 1.2f;
        float top = buttonWidth * .2f;

        if (!Application.loadedLevelName.Equals (initialSceneName)) 
        {
            var old = GUI.color;
            GUI.color = Color.green;

            if (GUI.Button(new Rect(left, top, buttonWidth, buttonHeight), "Back"))
            {
                Application.LoadLevel(initialSceneName);
            }

            GUI.color = old;
        }


    }
}
