/*
 * Runs the shop and in-app purchases for the game, talking to native Android code through
 * AndroidManager. A purchase starts in requestPurchase, which records the sku in shared static
 * fields and calls the bridge. Update then polls the bridge's result string once per second and
 * sends it to a callback. On success, inAppbillingCallback grants coins, stamina, level unlocks or
 * flags, saves them to PlayerPrefs and reports the payment to Umeng. OnGUI draws the product grid
 * while is_enabled is set. Exchange-code results and a few native helper calls also go through the
 * same bridge.
 */
using UnityEngine;
using System;

[System.Serializable]
public class InAppPayments : MonoBehaviour {
	public static bool RMB20FirstPushing = false; //20rmb购买是否第一次推送
	public static bool PayResultSuccess = false;
	
	public int previousTime = 0;
	public Texture MainBackground = null;
	private Rect rect_mainBg;
	/// <summary>
	/// Set to 1 whenever a purchase starts, is cancelled or fails, or when a pending result is
	/// polled.
	/// </summary>
	public static int responseCode = 1;
	/// <summary>
	/// Sku of the purchase in flight; Update passes it to the result callbacks and then clears it,
	/// so each result is handled once.
	/// </summary>
	public static string skuCode = string.Empty;
	/// <summary>
	/// Integer outcomes passed to inAppbillingCallback; Update compares the bridge's result against
	/// strings with the same names.
	/// </summary>
	public const int STATE_COMPLETE_OK = 0;
	public const int STATE_PENDING = 1;
	public const int STATE_COMPLETE_CANCEL = 2;
	public const int STATE_COMPLETE_FAIL = 3;
	public const int STATE_COMPLETE_RESTORE = 4;
	/// <summary>
	/// Decimal string of the type argument from the most recent gift-pack call; GetPayResult checks
	/// it for "102".
	/// </summary>
	private static string LiBaoType = string.Empty;
	public static bool is_enabled = false; //可否使用商店
	/// <summary>
	/// Name of the last requested purchase; unlike skuCode it is not cleared after a result, so
	/// GetPayResult can still read it.
	/// </summary>
	private static string MyBuyCode = string.Empty;
	Texture tex_buybutton;
	Texture tex_backbutton;
	Texture tex_background;
	GUIStyle butstyle;
	Rect rect_button_back;
	Texture tex_successbg;
	Rect rect_successbg;
	Texture tex_buttonBack;
	Rect rect_buttonBack;
	Texture tex_callphone;
	Rect rect_callphone;
	/// <summary>
	/// Indexed in step with ProductsList. Start allocates these arrays and loadItems fills them, so
	/// they are null until Start runs.
	/// </summary>
	private static Texture[] iconTextures;
	private static Rect[] rectItems;
	private static Rect[] rectBtns;
	/// <summary>
	/// False while a purchase awaits its result; OnGUI greys out the product buttons until a
	/// callback sets it back to true.
	/// </summary>
	private static bool response_received = true;
	
	public static string buy_coins_0 = "coins_0";
	public static string buy_coins_1 = "coins_1";
	public static string buy_coins_2 = "coins_2";
	public static string buy_coins_3 = "coins_3";
	
	public static string buy_coins_4 = "coins_4";
	public static string buy_coins_5 = "coins_5";
	
	public static string buy_coins_6 = "coins_6";
	
	public static string buy_coins_7 = "coins_7"; //2011-12 open all level point
	
	public static string buy_coins_8 = "coins_8";
	
	public static string buy_coins_9 = "coins_9"; //2011-12 get 60000 coins by shenhecode
	
	public static string buy_coins_10 = "coins_10"; //2011-12 get 30 intents and 10000 coins
	
	public static string buy_coins_11 = "coins_11";

	public static string buy_coins_12 = "coins_12";
	
	public static string buy_coins_13 = "coins_13";
	
	public static string buy_coins_14_left = "coins_14_left"; //left
	
	public static string buy_coins_14_right = "coins_14_right"; //right
	
	public static string buy_coins_15 = "coins_15";								  //infinite life

	/// <summary>
	/// Whether the one-time coins_0 pack has been bought; when true, product 0 is hidden and the
	/// shop is laid out again.
	/// </summary>
	private static bool isBuyHotSell;

	/// <summary>
	/// Only coins_0 to coins_4 are listed here, so the product lookups return null for every other
	/// sku. Entry 0 is hidden by emptying its name_literal once it has been bought.
	/// </summary>
	public static InAppProduct[] ProductsList = new InAppProduct[] {
		new InAppProduct(1,buy_coins_0,"0_coins","0_coins_desc","0.1 元","shop_rmb0.1",false),
		new InAppProduct(2,buy_coins_1,"1_coins","1_coins_desc","6 元","shop_rmb6.0",false),
		new InAppProduct(3,buy_coins_2,"2_coins","2_coins_desc","10 元","shop_rmb10.0",false),
		new InAppProduct(4,buy_coins_3,"3_coins","3_coins_desc","15 元","shop_rmb20.0",false),
		new InAppProduct(5,buy_coins_4,"4_coins","4_coins_desc","28 元","shop_rmb28.0",false)
	};
	//点击升级得到的exchangeCode
	public static void UseExchangeCodeFunc() {
		// The native side reports its result later through AndroidManager.ExchangeCodeResult,
		// which Update polls.
		AndroidManager.GetInstance().CallJavaFunc("showExchangeCodeAlert","Exchangecode");
	}
	//弹出提交玩家名称界面
	public static void SubmitPlayerNameFunc() {
		AndroidManager.GetInstance().CallJavaFunc("showSubmitPlayerNameAlert","SubmitPlayerNameFunc");
	}
	//SH买礼包
	public static void BuySHLiBaoFunc(int type){
		// For example, type 102 with isNet true stores "102" and buys coins_4; if that purchase is
		// cancelled, GetPayResult exits the game.
		LiBaoType = String.Empty + type;
		Debug.Log("type:"+LiBaoType);
		InAppPayments.requestPurchase(InAppPayments.buy_coins_2);
	}
	
	//SH买礼包供初级和高级礼包使用
	public static void BuySHLiBaoFunc(int type, bool isNet){
		LiBaoType = String.Empty + type;
		Debug.Log("type:"+LiBaoType);
		if (isNet)
			InAppPayments.requestPurchase(InAppPayments.buy_coins_4);
		else
			InAppPayments.requestPurchase(InAppPayments.buy_coins_2);
	}
	//买体力礼包
	public static void BuyTiLiLiBao30(int type){
		LiBaoType = String.Empty + type;
		Debug.Log("type:"+LiBaoType);
		InAppPayments.requestPurchase(InAppPayments.buy_coins_13);
	}
	
	//买无限体力礼包
	public static void BuyTiLiInfiniteLiBao(int type){
		// The infinite-stamina pack can only be bought once; when the flag that coins_15 sets is
		// nonzero, a toast is shown instead and no purchase starts.
		if(MainMenu.intents_left_infinite == 0)
		{
			LiBaoType = string.Empty + type;
			Debug.Log("type:" + LiBaoType);
			InAppPayments.requestPurchase(InAppPayments.buy_coins_15);
		}
		else
		{
			string result = LocaleManager.getLiteral("INTENTS_LEFT_INFINITE_MSG");
			AndroidManager.GetInstance().ShowToast(result);
		}
		
	}
	
	//买体力礼包
	public static void BuyTiLiLiBao18(int type){
		LiBaoType = String.Empty + type;
		Debug.Log("type:"+LiBaoType);
		InAppPayments.requestPurchase(InAppPayments.buy_coins_10);
	}
	//开启所有关卡
	public static void OpenAllMission(int type) {
		LiBaoType = String.Empty + type;
		Debug.Log("type:"+LiBaoType);
		InAppPayments.requestPurchase(InAppPayments.buy_coins_7);
	}
	
	//开启左路关卡
	public static void OpenLeftMission(int type) {
		LiBaoType = String.Empty + type;
		Debug.Log("type:"+LiBaoType);
		InAppPayments.requestPurchase(InAppPayments.buy_coins_14_left);
	}
	
	//开启右路关卡
	public static void OpenRightMission(int type) {
		LiBaoType = String.Empty + type;
		Debug.Log("type:"+LiBaoType);
		InAppPayments.requestPurchase(InAppPayments.buy_coins_14_right);
	}
	
	public static void GoWXShareFunc() {
		AndroidManager.GetInstance().CallJavaFunc("shareWX",string.Empty);
	}
	
	
	//展示等待界面，在请求web服务器过程中
	public static void ShowWaitView(){
		AndroidManager.GetInstance().CallJavaFunc("showWaitView",string.Empty);
	}
	
	//关闭等待界面
	public static void UnShowWaitView(){
		AndroidManager.GetInstance().CallJavaFunc("closeWaitView",string.Empty);
	}
	
	//退出游戏
	public static void ExitGame() {
		AndroidManager.GetInstance().CallJavaFunc("ExitGame","Exit Game");
	}
	//More Games
	public static void MoreGames() {
		AndroidManager.GetInstance().CallJavaFunc("MoreGames","More Games");
	}
	
	public static void ShowSystemTips(string msg) {
		AndroidManager.GetInstance().CallJavaFunc("showToast",msg);
	}
	//初始化百度
	public static void InitBaiduSDK()
	{
		AndroidManager.GetInstance().CallJavaFunc("InitBaiduSDK","Init Baidu SDK");
	}
	//游戏暂停
	public static void PauseGame()
	{
		AndroidManager.GetInstance().CallJavaFunc("PauseGame","Pause game with baidu sdk");
	}
	/// <summary>
	/// Handles a result the native side wrote into ExchangeCodeResult. A comma means success as
	/// "coins,stamina". Without a comma the value is a single status code.
	/// </summary>
	public virtual void exchangeCodeFuncCallBack() {
		int index = AndroidManager.GetInstance().ExchangeCodeResult.IndexOf(",");
		if(index != -1 ) {
			// For example, "5000,10" adds 5000 coins and 10 stamina and shows
			// "兑换成功，获得5000金币，获得10点体力". Parts that are zero or less are left out of the message.
			string[] result_array = AndroidManager.GetInstance().ExchangeCodeResult.Split(",".ToCharArray());
			int result_coin = int.Parse(result_array[0]);
			int result_intent_left = int.Parse(result_array[1]);
			Debug.Log("get get coin:"+result_coin + " leftNum:" + result_intent_left);
			AddCoins(result_coin);
			AddIntentsLeft(result_intent_left);
			//在兑换的时候，告诉玩家兑换的是什么东西
			string showTip = "兑换成功";
			if(result_coin > 0)
			{
				showTip += "，获得" + result_coin + "金币";
			}
			if(result_intent_left > 0)
			{
				showTip += "，获得" + result_intent_left + "点体力";
			}
			
			Umeng.GA.Bonus(result_coin,Umeng.GA.BonusSource.Source3);
			Umeng.GA.Bonus("006",result_intent_left,1.5f,Umeng.GA.BonusSource.Source3);
			
			AndroidManager.GetInstance().CallJavaFunc("showToast", showTip);
		}
		else
		{
			// int.Parse throws on text that is not a number. Codes other than 0, -1 and -2 are
			// only logged.
			int resultInt = int.Parse(AndroidManager.GetInstance().ExchangeCodeResult);
			if(resultInt == 0)
			{
				//无效
				AndroidManager.GetInstance().CallJavaFunc("showToast", "兑换失败，无效的兑换码");
			}
			else if(resultInt == -1)
			{
				//网络错误
				AndroidManager.GetInstance().CallJavaFunc("showToast", "网络错误");
			}
			else if(resultInt == -2)
			{
				//网络故障
				AndroidManager.GetInstance().CallJavaFunc("showToast", "网络故障");
			}
			Debug.Log("get get exchangeCodeFuncCallBack:"+resultInt);
		}
		// Resets the value to "-3", which Update treats as no pending result; without this, the
		// same result would be handled again every second.
		AndroidManager.GetInstance().ExchangeCodeResult = -3 + "";
	}
	/// <summary>
	/// Starts a purchase. Matching names copy themselves into skuCode and call the bridge. An
	/// unknown name clears skuCode and makes no native call, but response_received stays false.
	/// </summary>
	public static void requestPurchase(string name) {
		Debug.Log("This is Unity3d Purchase !!"+name);
		// OnGUI disables the product buttons until a purchase callback sets this back to true.
		response_received = false;
		responseCode = 1;
		MyBuyCode = name;
		Debug.Log("Purchase Name : " + name);
		if(name == buy_coins_0) {
			skuCode = "coins_0";
			AndroidManager.GetInstance().CallJavaTile();
			// The result is preset to failure right after the bridge call, so Update reports a
			// failure unless something replaces this value before its next poll. Every branch
			// below follows the same pattern.
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_1) {
			skuCode = "coins_1";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_2) {
			skuCode = "coins_2";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_3) {
			skuCode = "coins_3";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_4) {
			skuCode = "coins_4";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_5) {
			skuCode = "coins_5";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_6) {
			skuCode = "coins_6";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_7) {
			skuCode = "coins_7";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_8) {
			skuCode = "coins_8";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_9) {
			skuCode = "coins_9";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_10) {
			skuCode = "coins_10";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_11) {
			skuCode = "coins_11";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_12) {
			skuCode = "coins_12";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_13) {
			skuCode = "coins_13";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_14_left) {
			skuCode = "coins_14_left";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_14_right) {
			skuCode = "coins_14_right";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		} else if(name == buy_coins_15) {
			skuCode = "coins_15";
			AndroidManager.GetInstance().CallJavaTile();
			AndroidManager.GetInstance().Resulte = "STATE_COMPLETE_FAIL";
		}else {
			skuCode = string.Empty;
			Debug.Log("Purchase Name is Wrong: " + name);
		}
	}
	
	
	/// <summary>
	/// Reached from Update when the bridge reports success; it grants the purchase through
	/// inAppbillingCallback.
	/// </summary>
	public virtual void purchaseCompleteCallback(string productId) {
		response_received = true;
		inAppbillingCallback(productId,STATE_COMPLETE_OK);

	}
	
	public virtual void purchaseCancelledCallback(string productId) {
		response_received = true;
		responseCode = 1;
		ShowSystemTips(LocaleManager.getLiteral("BUY_CANCEL"));
	}
	
	/// <summary>
	/// Only unblocks the shop; nothing is granted. Update shows an ad afterwards and may reopen the
	/// shop.
	/// </summary>
	public virtual void purchaseErrorCallback(string productId) {
		response_received = true;
		responseCode = 1;
	}
	
	public virtual void purchaseRestoreCallbackSingleProduct(string product) {
		// STATE_PENDING grants nothing in inAppbillingCallback; only the displayed coin count is
		// refreshed.
		inAppbillingCallback(product,STATE_PENDING);
	}
	
	public virtual  void purchaseRestoreCallback(string productList) {
		// Expects a JSON array of product ids and grants each one as a completed purchase.
		UnityScript.Lang.Array array = (UnityScript.Lang.Array) JSONParse.JSONParse(productList);
		for(int index=0; index<array.Count; index++) {
			inAppbillingCallback((string) array[index], STATE_COMPLETE_OK);
		}
	}
	
	public virtual void productsLoadedCallback() {
		
	}
	
	/// <summary>
	/// Linear search of ProductsList by name_id, returning the first match or null.
	/// </summary>
	public static InAppProduct getInAppProduct(string productId) {
		foreach( InAppProduct product in ProductsList ) {
			if(product.name_id == productId) {
				return product;
			}

		}

		return null;
	}
	
	//增加金币
	public static void AddCoins(int coins) {
		// Coins go through the shared coin manager instead of PlayerPrefs.
		LevelSelection.coins_manager.AwardPoints(coins);
	}
	
	//增加体力
	public static void AddIntentsLeft(int intents)
	{
		// The new total, plus the current time in "yyyy-MM-dd H:mm:ss" format, is written to
		// PlayerPrefs and saved immediately.
		MainMenu.intents_left += intents;
		PlayerPrefs.SetInt("intents_left", MainMenu.intents_left);
		
		MainMenu.intents_left_last_time = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss");
		PlayerPrefs.SetString("intentsLeftLastTime", MainMenu.intents_left_last_time);
		
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Grants the reward for a sku. Only STATE_COMPLETE_OK grants anything, and unknown codes do
	/// nothing. The final line always copies the coin total into WorldUpdater.
	/// </summary>
	public static void inAppbillingCallback(string code,int result) {
		if(result == STATE_COMPLETE_OK) {
			if(code == buy_coins_0) {
				// coins_0 is a one-time pack: the flag is saved as HadBuyHotSell, and loadItems
				// reflows the shop without product 0.
				isBuyHotSell = true;
				InAppPayments.loadItems();
				PlayerPrefs.SetInt("HadBuyHotSell",1);
				Debug.Log("Awarding 2000 coins");
				LevelSelection.coins_manager.AwardPoints(2000);
				PayResultSuccess = true;
				Umeng.GA.Pay(1,AndroidManager.UmengPaySource,2000);
			} else if(code == buy_coins_1) {
				Debug.Log("Awarding 10000 coins");
				LevelSelection.coins_manager.AwardPoints(10000);
				PayResultSuccess = true;
				Umeng.GA.Pay(6,AndroidManager.UmengPaySource,10000);
			} else if(code == buy_coins_2) {
				Debug.Log("Awarding 20000 coins");
				LevelSelection.coins_manager.AwardPoints(20000);
				PayResultSuccess = true;
				Umeng.GA.Pay(10,AndroidManager.UmengPaySource,20000);
			} else if(code == buy_coins_3) {
				Debug.Log("Awarding 40000 coins");
				LevelSelection.coins_manager.AwardPoints(50000);
				// A first purchase of this pack ends the first-purchase push and saves
				// FirstPayPush so it does not come back.
				if(RMB20FirstPushing){
					RMB20FirstPushing = false;
					PlayerPrefs.SetInt("FirstPayPush",1);
				}
				PayResultSuccess = true;
				Umeng.GA.Pay(20,AndroidManager.UmengPaySource,50000);
			} else if(code == buy_coins_4) {
				Debug.Log("Awarding 100000 coins");
				LevelSelection.coins_manager.AwardPoints(100000);
				PayResultSuccess = true;
				Umeng.GA.Pay(28,AndroidManager.UmengPaySource,100000);
			} else if(code == buy_coins_5) {
				Debug.Log("ZBYZ Awarding 2000 coins .......");
				PlayerPrefs.SetInt("isHadZbyz", 1);
				LevelSelection.coins_manager.AwardPoints(2000);
				PayResultSuccess = true;
			}else if(code == buy_coins_6) {
				Debug.Log("skip ........");
				WorldUpdater.Purches_skipSuccess = true;
				PayResultSuccess = true;
				Umeng.GA.Pay(3,AndroidManager.UmengPaySource,"007",1,1);
			} else if(code == buy_coins_7) {
				Debug.Log("open all.....");
				MainMenu.OpenAllPoints();
				PayResultSuccess = true;
				Umeng.GA.Pay(18,AndroidManager.UmengPaySource,"008",1,1);
			} else if(code == buy_coins_8) {
				AddIntentsLeft(15);
				// Recomputed from the new total after adding 15 stamina, so play is allowed
				// whenever the total is positive.
				MainMenu.isCanEnterPlay = MainMenu.intents_left > 0;
				PayResultSuccess = true;
				Debug.Log("buy intents Awarding 20 intents .......:"+ MainMenu.intents_left);
				Umeng.GA.Pay(10,AndroidManager.UmengPaySource,"006",15,1);
			} else if(code == buy_coins_9) {
				Debug.Log("get shen hao li bao ....  add 60000 coins");
				LevelSelection.coins_manager.AwardPoints(60000);
				PayResultSuccess = true;
			} else if(code == buy_coins_10) {
				MainMenu.isCanEnterPlay = true;
				AddIntentsLeft(30);
				LevelSelection.coins_manager.AwardPoints(10000);
				PayResultSuccess = true;
				Umeng.GA.Pay(30,AndroidManager.UmengPaySource,100000);
			} else if(code == buy_coins_11 || code == buy_coins_12) {
				// Unlocks the world chosen earlier in MainMenu.WillOpenWorldIndex; index 3, for
				// example, writes "GoldPayERA3Open" = 1. The index is then reset to 0.
				PlayerPrefs.SetInt("GoldPayERA" + MainMenu.WillOpenWorldIndex + "Open", 1);
				PlayerPrefs.Save();
				MainMenu.WillOpenWorldIndex = 0;
				PayResultSuccess = true;
			} else if(code == buy_coins_13) {
				MainMenu.isCanEnterPlay = true;
				AddIntentsLeft(60);
				LevelSelection.coins_manager.AwardPoints(20000);
				PayResultSuccess = true;
				Umeng.GA.Pay(30,AndroidManager.UmengPaySource,20000);
			} else if(code == buy_coins_14_left) {
				Debug.Log("open left.....");
				MainMenu.OpenAllPoints("left");
				PayResultSuccess = true;
			} else if(code == buy_coins_14_right) {
				Debug.Log("open right.....");
				MainMenu.OpenAllPoints("right");
				PayResultSuccess = true;
			} else if(code == buy_coins_15) {
				//无限体力礼包
				Debug.Log("无限体力礼包");
				AddIntentsLeft(60);
				// Both the static flag and the saved key are set; BuyTiLiInfiniteLiBao checks this
				// flag to block a second purchase.
				MainMenu.intents_left_infinite = 1;
				LevelSelection.coins_manager.AwardPoints(10000);
				PlayerPrefs.SetInt("intents_left_infinite", 1);
				PlayerPrefs.Save();
				PayResultSuccess = true;
				Umeng.GA.Pay(20,AndroidManager.UmengPaySource,"009",1,1);
			}
		} else if(result == STATE_PENDING) {
		}
		WorldUpdater.CountMyCoinsNumber = LevelSelection.coins_manager.GetPoints();
	}
	/// <summary>
	/// Immediate-mode GUI, so it must run every frame while shown. Label positions are fractions of
	/// the screen size, so they scale with resolution.
	/// </summary>
	public virtual void ShowPaySuccessUI() {
		Debug.Log("show pay success ui");
		butstyle.normal.background = tex_successbg as Texture2D;
		GUI.Box(rect_successbg, string.Empty, butstyle);

		MainMenu.showLabel(Screen.width * 0.21f, Screen.height * 0.12f, Screen.width * 0.6f, Screen.height * 0.3f,90, LocaleManager.getLiteral("PAY_SUCCESSWORDS"));
		MainMenu.showLabel(Screen.width * 0.13f, Screen.height * 0.31f, Screen.width * 0.4f, Screen.height * 0.2f,50 ,LocaleManager.getLiteral("PAY_SUCCESSCONTENT0"));
		MainMenu.showLabel(Screen.width * 0.137f, Screen.height * 0.43f, Screen.width * 0.4f, Screen.height * 0.2f,50 ,LocaleManager.getLiteral("PAY_SUCCESSCONTENT1"));
		MainMenu.showLabel(Screen.width * 0.13f, Screen.height * 0.5f, Screen.width * 0.7f, Screen.height * 0.2f,50 ,LocaleManager.getLiteral("PAY_SUCCESSCONTENT2"));


		butstyle.normal.background = tex_buttonBack as Texture2D;
		if (GUI.Button(rect_buttonBack, string.Empty, butstyle)) {
			Debug.Log("back ......");
			PayResultSuccess = false;
			// Reloads the saved completion state of the current level from the key
			// "LevelComplete_<world>_<level>".
			WorldUpdater.curPointState = PlayerPrefs.GetInt("LevelComplete_"+MainMenu.currentWorld+"_"+MainMenu.currentLevel);
		}
		butstyle.normal.background = tex_callphone as Texture2D;
		if (GUI.Button(rect_callphone, string.Empty, butstyle)) {
			Debug.Log("call phone.....");
		}
	}

	/// <summary>
	/// When PayResultSuccess is set, that frame only clears it and skips the shop, so the shop is
	/// hidden for one frame after each successful grant.
	/// </summary>
	public virtual void OnGUI() {
		if(AndroidManager.GetInstance().getCurrentPath() == 0){
			GUI.DrawTexture(rect_mainBg, MainBackground);
		}
		GUI.depth = 100;
		if(PayResultSuccess) {
			PayResultSuccess = false;
		}else {
			if (is_enabled) {
				GUI.color = new Color(0, 0, 0,.7f);
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex_background, ScaleMode.StretchToFill);
				GUI.color = Color.white;
				if(response_received == false) {
					// This stays in effect through the product loop and is restored before the
					// back button, so the back button always works, even while a purchase is
					// pending.
					GUI.enabled = false;
				}
				for(int i = 0; i < ProductsList.Length; i++) {
					//根据称号处理是否有第一个按钮
					if(ProductsList[i].name_literal == string.Empty) 
						continue;
					if(iconTextures[i] != null) {
						butstyle.normal.background = iconTextures[i] as Texture2D;
						if(GUI.Button(rectItems[i], string.Empty, butstyle)) {
							// The product icon itself is the purchase button; the separate buy
							// button below does nothing when clicked.
							InAppPayments.requestPurchase(ProductsList[i].name_id);
						}
					}
					
					
					//购买
					butstyle.normal.background = tex_buybutton as Texture2D;
					if(GUI.Button(rectBtns[i], string.Empty, butstyle)) {
					
					}
				}
				GUI.enabled = true;
				butstyle.normal.background = tex_backbutton as Texture2D;
				if(GUI.Button(rect_button_back, string.Empty, butstyle)) {
					AndroidManager.GetInstance().ShowAD();
					Debug.Log("=============9======================");
					//如果是在关卡内部，打开关闭购买界面则重新加载关卡，否则直接关闭
					if(LevelSelection.isFailedCloseShop) {
						LevelSelection.isFailedCloseShop = false;
						Application.LoadLevel(Application.loadedLevelName);
					}
					is_enabled = false;
				}
			}
		}
	}
	//===============================
	// Event Handlers
	//===============================
	
	public virtual void Start() {
		// Sets up textures, rectangles and shop arrays. Coordinates passed to GetRealRect are in
		// the game's layout units.
		rect_mainBg = new Rect(0, 0, Screen.width, Screen.height);
		retrieveInAppPrices();
		restorePurchases();
		butstyle = new GUIStyle();
		tex_buybutton = Resources.Load("Buttons/shop_buy") as Texture;
		tex_backbutton = Resources.Load("Buttons/back") as Texture;
		tex_background = Resources.Load("Textures/blackBackGround") as Texture;
		
		
		tex_successbg = Resources.Load("Textures/pause_bg")as Texture;
		rect_successbg = MainMenu.GetRealRect(204,150,870,450);
		
		tex_buttonBack = Resources.Load("Buttons/back")as Texture;
		rect_buttonBack = MainMenu.GetRealRect(540,470,172,115);
		
		tex_callphone = Resources.Load("Buttons/callphone") as Texture;
		rect_callphone = MainMenu.GetRealRect(820,270,130,130);
		
		isBuyHotSell = PlayerPrefs.GetInt("HadBuyHotSell", 0) == 1;
		// Hides product 0 before the layout is built, so a pack bought in an earlier session never
		// shows.
		if(isBuyHotSell)
			ProductsList[0].name_literal = string.Empty;
			
		//开始读取图片资源初始化位置数组的最重要的一步
		iconTextures = new Texture[ProductsList.Length];
		rectItems = new Rect[ProductsList.Length];
		rectBtns = new Rect[ProductsList.Length];
		loadItems();
		rect_button_back = MainMenu.GetRealRect(26,619,113,69);
	}

	//加载位置和图片，独立个方法出来
	public static void loadItems() {
		// Product i sits at x = incX*i + initX. Normally that is 120, 340, 560, 780 and 1000. With
		// product 0 hidden, the wider spacing puts products 1 to 4 at 125, 405, 685 and 965.
		int initX, incX;
		initX = 120; incX = 220;
		if(InAppPayments.isBuyHotSell) {
			initX = -155; incX = 280;
			ProductsList[0].name_literal = string.Empty;
		}
		for(int i = 0; i < ProductsList.Length; i++) {
			if(ProductsList[i].name_literal == string.Empty)
				continue;
			rectItems[i] = MainMenu.GetRealRect(incX*i + initX, 150, 200, 420);
			
			// The buy button is offset 40 units right of its product and sits lower, at y 490.
			rectBtns[i] = MainMenu.GetRealRect(incX*i + initX + 40, 490, 120, 62);
			if(i == 0) {
				// Product 0 uses a fixed texture rather than its icon field; the others load
				// "Textures/" + icon, for example "Textures/shop_rmb6.0".
				if(AndroidManager.GetInstance().ForceGetCurrentSMSCP() == 3) //爱奇艺
					iconTextures[0] = Resources.Load("Textures/shop_rmb1.0") as Texture;
				else
					iconTextures[0] = Resources.Load("Textures/shop_rmb1.0") as Texture;
			}
			else
				iconTextures[i] = Resources.Load("Textures/" + ProductsList[i].icon) as Texture;
		}
	}

	public virtual void Update() {
		// Runs at most once per whole second of real time, and not at all when GlobalData.isAmazon
		// is set. For example, with previousTime 4, a time of 4.7 returns early and 5.1 proceeds
		// and stores 5.
		if (GlobalData.isAmazon || Mathf.Floor(Time.realtimeSinceStartup) <= previousTime)
			return ;
		
		previousTime = (int) Mathf.Floor(Time.realtimeSinceStartup);
		if(AndroidManager.GetInstance().Resulte == "STATE_PENDING")
			responseCode = 1;
		if(AndroidManager.GetInstance().Resulte == "STATE_COMPLETE_OK") {
			purchaseCompleteCallback(skuCode);
			// After each outcome is dispatched, the result goes back to "STATE_PENDING" and
			// skuCode is cleared, so the next poll does not repeat it.
			AndroidManager.GetInstance().Resulte = "STATE_PENDING";
			skuCode = string.Empty;
			PlayerPrefs.SetString("isShowAD","AD");
			Debug.Log("Unity STATE_COMPLETE_OK !!");
		}else if(AndroidManager.GetInstance().Resulte == "STATE_COMPLETE_CANCEL") {
			purchaseCancelledCallback(skuCode);
			AndroidManager.GetInstance().Resulte = "STATE_PENDING";
			skuCode = string.Empty;
			AndroidManager.GetInstance().ShowAD();
			Debug.Log("Unity STATE_COMPLETE_CANCEL !!");
		}else if(AndroidManager.GetInstance().Resulte == "STATE_COMPLETE_FAIL") {
			purchaseErrorCallback(skuCode);
			AndroidManager.GetInstance().Resulte = "STATE_PENDING";
			skuCode = string.Empty;
			AndroidManager.GetInstance().ShowAD();
			Debug.Log("Unity STATE_COMPLETE_FAIL !!");
			// A failure during the first-purchase push reopens the shop.
			if(InAppPayments.RMB20FirstPushing)
				InAppPayments.is_enabled = true;
		}else if(AndroidManager.GetInstance().Resulte == "STATE_COMPLETE_RESTORE") {
			purchaseRestoreCallback(skuCode);
			AndroidManager.GetInstance().Resulte = "STATE_PENDING";
			skuCode = string.Empty;
			Debug.Log("Unity STATE_COMPLETE_RESTORE !!");
		}

		
		// "-3" is the no-result sentinel that exchangeCodeFuncCallBack writes after handling a
		// result.
		if(AndroidManager.GetInstance().ExchangeCodeResult != -3 + "")
			exchangeCodeFuncCallBack();
	}

	/// <summary>
	/// Expects "result|extra" as in the examples below. results[1] is read without a check, so a
	/// string without '|' throws.
	/// </summary>
	public virtual void GetPayResult(string result) {
		Debug.Log("result:" + result);
		//成功    STATE_COMPLETE_OK|无
		//取消  STATE_COMPLETE_CANCEL|true
		//失败  STATE_COMPLETE_FAIL|true
		//恢复购买   STATE_COMPLETE_RESTORE|无
		string[] results = result.Split(new char[]{'|'});
		string res = results[0];
		string ex1 = results[1];
		
		Debug.Log("res----------:" + res + " MyBuyCode:" + MyBuyCode);
		// Only cancellations lead to follow-up actions here; the other results are just logged.
		if(res == "STATE_COMPLETE_CANCEL") {
			//充值失败后，重新充值
			if(MyBuyCode == buy_coins_13 && AndroidManager.GetInstance().GetCurrentSMSCP() == 1) {
				if (!AndroidManager.GameUIState_showUI) {
					WorldUpdater.setAlertType(0);
					InAppPayments.requestPurchase(buy_coins_8);
				}
			} else if(MyBuyCode == buy_coins_8 && AndroidManager.GetInstance().GetCurrentSMSCP() == 1) {
				WorldUpdater.GoBack();
			}else if (MyBuyCode == buy_coins_4 && LiBaoType == "102") {
				ExitGame();
			}
		}
	}

	//根据名称识别获取的最新购买产品
	public static InAppProduct getProductByNameID(string name_id) {
		// Same lookup as getInAppProduct: first match on name_id, or null.
		foreach( InAppProduct product in ProductsList ) {
			if(product.name_id == name_id) {
				return product;
			}
		}
		return null;
	}
	/// <summary>
	/// Called from Start; the body is empty, so it currently has no effect.
	/// </summary>
	public static void retrieveInAppPrices() {
	}
		
	public static void restorePurchases() {
	}
	
	public virtual void Main() {}
}
