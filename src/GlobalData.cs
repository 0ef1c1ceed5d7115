public class GlobalData {
	public static bool isAmazon = false; //Android 版
}
