/*
 * GetInstance builds the single instance on its first call, and that call looks up
 * UnityPlayer.currentActivity once. All later calls go to that activity by method name: actions
 * pass one string, and int queries pass none. No purchase or exchange code outcome comes back from
 * these calls; the caller reads the public string fields afterwards.
 */
using UnityEngine;

//游戏与 Android Java 端的桥梁：调用 Java activity 的方法；Java 端把结果写回 Resulte 和 ExchangeCodeResult
public class AndroidManager {
	private static AndroidManager instance;
	public static Umeng.GA.PaySource UmengPaySource;
	public static bool GameUIState_showUI = false; //游戏界面是否显示
	public string Resulte = "STATE_PENDING"; //最近一次购买的结果
	public string ExchangeCodeResult = "-3"; //"-3"：没有待处理的兑换码
	private AndroidJavaObject activity;

	private AndroidManager() {
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = player.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public static AndroidManager GetInstance() {
		if(instance == null)
			instance = new AndroidManager();
		return instance;
	}

	public void CallJavaFunc(string method, string arg) {
		activity.Call(method, arg);
	}

	public void ShowToast(string msg) {
		CallJavaFunc("showToast", msg);
	}

	//计费：购买 InAppPayments.skuCode
	public void CallJavaTile() {
		// InAppPayments.skuCode must already hold the product id, because Java pay receives it as
		// its only argument.
		CallJavaFunc("pay", InAppPayments.skuCode);
	}

	public void ShowAD() {
		// string.Empty fills the single argument that CallJavaFunc always sends.
		CallJavaFunc("showAD", string.Empty);
	}

	public int getCurrentPath() {
		return activity.Call<int>("getCurrentPath");
	}

	//短信计费渠道
	public int GetCurrentSMSCP() {
		return activity.Call<int>("getCurrentSMSCP");
	}

	//渠道每次都向 Java 端询问，与 GetCurrentSMSCP 相同
	public int ForceGetCurrentSMSCP() {
		return GetCurrentSMSCP();
	}
}
