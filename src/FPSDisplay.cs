/*
 * Writes the frame time in milliseconds and the frame rate to a UI Text, from a running average of
 * frame duration.
 */
using UnityEngine.UI;
using UnityEngine;

public class FPSDisplay : MonoBehaviour {
     
    public Text fpsText;
    private float deltaTime = 0.0f;
 
    // Update is called once per frame
    void Update () {
        // Moves a tenth of the way toward this frame: 0.020 s averaged with a 0.030 s frame gives
        // 0.021 s.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }
 
	void OnGUI()
	{
		int w = Screen.width, h = Screen.height;
  
		GUIStyle style = new GUIStyle();
  
		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 100;
		style.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        fpsText.text = text;
	}
}
