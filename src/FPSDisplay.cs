/*
 * Keeps a smoothed frame time and, while show is set, draws it as milliseconds and frames per
 * second in white text at the top left.
 */
using System;

public class FPSDisplay : UnityEngine.MonoBehaviour {
	    public float deltaTime;
	public bool show;

	void Update() {
		// Moves a tenth of the way toward the latest frame time, so going from 0.016 to 0.032
		// gives 0.0176.
		deltaTime += (UnityEngine.Time.deltaTime - deltaTime) * 0.1f;
	}

	void OnGUI() {
		if (show) {
			int w = UnityEngine.Screen.width;
			int h = UnityEngine.Screen.height;
			UnityEngine.GUIStyle style = new UnityEngine.GUIStyle();
			UnityEngine.Rect rect = new UnityEngine.Rect(0, 0, w, h * 2 / 100);
			style.alignment = UnityEngine.TextAnchor.UpperLeft;
			style.fontSize = h * 2 / 100;
			style.normal.textColor = new UnityEngine.Color (1.0f, 1.0f, 1.0f, 1.0f);
			float msec = deltaTime * 1000.0f;
			float fps = 1.0f / deltaTime;
			string text = String.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
			UnityEngine.GUI.Label(rect, text, style);
		}
	}
}
