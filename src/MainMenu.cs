/*
 * Holds menu progress and stamina as statics, plus helpers that unlock levels and place GUI. Each
 * level's state lives in PlayerPrefs under the key LevelComplete_world_level. OpenAllPoints only
 * raises 0 to 1, so finished states survive, and it saves once after the loops.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public const int WORLDS = 4; //世界数：左路是前一半，右路是后一半
	public const int LEVELS = 20; //每个世界的关卡数
	public static int intents_left = 0; //体力
	public static int intents_left_infinite = 0; //1：已拥有无限体力
	public static string intents_left_last_time = string.Empty;
	public static bool isCanEnterPlay = false;
	public static int WillOpenWorldIndex = 0; //要付费开启的黄金世界
	public static int currentWorld = 1;
	public static int currentLevel = 1;

	//开启所有关卡
	public static void OpenAllPoints() {
		OpenAllPoints(string.Empty);
	}

	//开启 "left" 左路 或 "right" 右路 关卡，其他值开启所有关卡
	public static void OpenAllPoints(string side) {
		// With WORLDS 4, "right" covers worlds 3 to 4, "left" covers 1 to 2, and any other value
		// covers 1 to 4.
		int first = side == "right" ? WORLDS / 2 + 1 : 1;
		int last = side == "left" ? WORLDS / 2 : WORLDS;
		for(int world = first; world <= last; world++) {
			for(int level = 1; level <= LEVELS; level++) {
				//0：未开启，1：已开启，更高：已完成的状态，保留
				string key = "LevelComplete_" + world + "_" + level;
				if(PlayerPrefs.GetInt(key) == 0)
					PlayerPrefs.SetInt(key, 1);
			}
		}
		PlayerPrefs.Save();
	}

	public static void showLabel(float x, float y, float w, float h, int fontSize, string text) {
		GUIStyle style = new GUIStyle();
		style.fontSize = fontSize;
		GUI.Label(new Rect(x, y, w, h), text, style);
	}

	//界面按1280x720设计，按屏幕缩放
	public static Rect GetRealRect(float x, float y, float w, float h) {
		// On 1920x1080 both scales are 1.5, so (440, 360, 200, 420) becomes (660, 540, 300, 630).
		float scaleX = Screen.width / 1280f;
		float scaleY = Screen.height / 720f;
		return new Rect(x * scaleX, y * scaleY, w * scaleX, h * scaleY);
	}
}
