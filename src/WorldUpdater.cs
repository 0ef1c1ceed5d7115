/*
 * Holds level-screen state that the shop sets after purchases; GoBack loads the LevelSelection
 * scene.
 */
using UnityEngine;

public class WorldUpdater : MonoBehaviour {
	public static bool Purches_skipSuccess = false; //购买跳关成功
	public static int CountMyCoinsNumber = 0; //显示的金币数
	public static int curPointState = 0; //当前关卡的状态
	public static int alertType = 0; //要弹出的提示

	public static void setAlertType(int type) {
		alertType = type;
	}

	//返回选关界面
	public static void GoBack() {
		Application.LoadLevel("LevelSelection");
	}
}
