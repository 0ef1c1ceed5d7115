/*
 * Shares one coin manager and the flag for closing a level-failed shop.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public static CoinsManager coins_manager = new CoinsManager();
	public static bool isFailedCloseShop = false; //关卡失败时打开的商店，关闭时重新加载关卡
}
