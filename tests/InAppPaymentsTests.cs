using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state: tests run one at a time, and each sets what it reads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One short test a job of the shop, through InAppPayments as the engine and the Java side drive it.
public class InAppPaymentsTests {
	const int OK = InAppPayments.STATE_COMPLETE_OK;
	/// <summary>
	/// A pay result string is a state and a flag separated by '|', as GetPayResult receives it.
	/// </summary>
	const string CANCEL = "STATE_COMPLETE_CANCEL|true";
	/// <summary>
	/// xUnit builds a new class instance for each test, so every test gets its own shop. The
	/// manager is the shared singleton, so its fields carry over and are reset below.
	/// </summary>
	InAppPayments shop = new InAppPayments();
	AndroidManager manager = AndroidManager.GetInstance();

	public InAppPaymentsTests() {
		Screen.width = 1280;
		Screen.height = 720;
		// These are the values AndroidManager starts with, so Update does not act on a result left
		// over from an earlier test.
		manager.Resulte = "STATE_PENDING";
		manager.ExchangeCodeResult = "-3";
		InAppPayments.is_enabled = false;
		InAppPayments.RMB20FirstPushing = false;
		InAppPayments.PayResultSuccess = false;
		shop.purchaseErrorCallback(string.Empty); // no answer awaited
	}

	// What the stand-ins print (draws, Java calls, toasts) while the action runs
	static string Output(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			// Console.Out is restored in finally, so a failing action does not leave later output
			// going into this writer.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static void Bills(string sku, Action buy) {
		// The stub prints each Java call as object.method(args), so finding pay(sku) shows that
		// the product went to billing.
		Assert.Contains("Java currentActivity.pay(" + sku + ")", Output(buy));
	}

	static int Coins() {
		return LevelSelection.coins_manager.GetPoints();
	}

	// Update, a second after the last one
	void NextSecond() {
		// A whole second is needed: an Update in the same second leaves a result untouched, as
		// UpdateHandsOnThePurchaseResultOncePerSecond checks.
		Time.realtimeSinceStartup += 1;
		shop.Update();
	}

	[Fact]
	public void ShopBuysTheClickedProductAndBackClosesIt() {
		shop.Start();
		InAppPayments.is_enabled = true;
		// (440, 360) falls on the first shown product, which is billed as coins_1.
		GUI.Click(440, 360);
		string output = Output(shop.OnGUI);
		Assert.Contains("GUI.DrawTexture (0, 0, 1280, 720) Textures/blackBackGround", output);
		Assert.Contains("Java currentActivity.pay(coins_1)", output);

		GUI.Click(660, 360); // while the answer is awaited
		Assert.DoesNotContain("pay(", Output(shop.OnGUI));

		// The flag is set beforehand, so the checks below can see Back reset it as the shop
		// closes.
		LevelSelection.isFailedCloseShop = true;
		GUI.Click(80, 650);
		output = Output(shop.OnGUI);
		Assert.Contains("showAD()", output);
		Assert.Contains("Application.LoadLevel", output);
		Assert.False(LevelSelection.isFailedCloseShop);
		Assert.False(InAppPayments.is_enabled);
	}

	[Fact]
	public void BoughtHotSellIsHiddenFromTheShop() {
		shop.Start();
		// After coins_0 is bought, the next draw has no shop_rmb1.0 button, and shop_rmb6.0 sits
		// at (125, 150).
		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_0, OK);
		InAppPayments.PayResultSuccess = false;
		InAppPayments.is_enabled = true;
		string output = Output(shop.OnGUI);
		Assert.DoesNotContain("shop_rmb1.0", output);
		Assert.Contains("GUI.Button (125, 150, 200, 420) Textures/shop_rmb6.0", output);
		// This undoes the saved purchase flag and the name change, so later tests see the hot-sell
		// product again.
		PlayerPrefs.SetInt("HadBuyHotSell", 0);
		InAppPayments.ProductsList[0].name_literal = "0_coins";
	}

	[Fact]
	public void PurchaseBillsTheRequestedProduct() {
		InAppPayments.requestPurchase(InAppPayments.buy_coins_1);
		// coins_4 is billed even though coins_1 was requested just before with no answer.
		Bills("coins_4", () => InAppPayments.requestPurchase(InAppPayments.buy_coins_4));
		Assert.Contains("Purchase Name is Wrong", Output(() => InAppPayments.requestPurchase("coins_99")));
		// The bad id clears skuCode, the value that CallJavaTile passes to Java pay.
		Assert.Equal(string.Empty, InAppPayments.skuCode);
	}

	[Fact]
	public void UpdateHandsOnThePurchaseResultOncePerSecond() {
		InAppPayments.RMB20FirstPushing = true;
		InAppPayments.requestPurchase(InAppPayments.buy_coins_2); // unpaid
		// With Resulte still STATE_PENDING, a second passing leaves the shop open and the result
		// unchanged.
		NextSecond();
		Assert.True(InAppPayments.is_enabled);
		Assert.Equal("STATE_PENDING", manager.Resulte);

		int coins = Coins();
		InAppPayments.requestPurchase(InAppPayments.buy_coins_2);
		manager.Resulte = "STATE_COMPLETE_OK";
		shop.Update(); // the same second
		Assert.Equal(coins, Coins());
		NextSecond();
		// coins_2 is worth 20000 coins. Handling the result resets Resulte, so a later Update does
		// not see the same OK.
		Assert.Equal(coins + 20000, Coins());
		Assert.Equal("STATE_PENDING", manager.Resulte);

		manager.Resulte = "STATE_COMPLETE_CANCEL";
		string output = Output(NextSecond);
		Assert.Contains("showToast(" + LocaleManager.getLiteral("BUY_CANCEL") + ")", output);
		Assert.Contains("showAD()", output);
	}

	[Fact]
	public void RewardsGiveCoinsAndStamina() {
		int coins = Coins();
		MainMenu.intents_left = 0;
		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_1, OK);
		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_8, OK);
		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_15, OK);
		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_4, InAppPayments.STATE_PENDING);
		// Together the four callbacks add 20000 coins, and the displayed count follows the saved
		// one.
		Assert.Equal(coins + 20000, Coins());
		Assert.Equal(coins + 20000, WorldUpdater.CountMyCoinsNumber);
		Assert.Equal(75, PlayerPrefs.GetInt("intents_left"));
		Assert.Equal(1, MainMenu.intents_left_infinite);
		Assert.True(MainMenu.isCanEnterPlay);
	}

	[Fact]
	public void RewardsUnlockLevelsAndSkip() {
		// Two locked ends are set first, one in each half, plus a level finished with state 3 that
		// no unlock may lower.
		PlayerPrefs.SetInt("LevelComplete_1_1", 0);
		PlayerPrefs.SetInt("LevelComplete_4_20", 0);
		PlayerPrefs.SetInt("LevelComplete_3_2", 3);
		// The left half is worlds 1 to 2, so 1_1 opens and 4_20 stays locked until the right half
		// is bought.
		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_14_left, OK);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelComplete_1_1"));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelComplete_4_20"));
		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_14_right, OK);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelComplete_4_20"));

		PlayerPrefs.SetInt("LevelComplete_4_20", 0);
		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_7, OK);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelComplete_4_20"));
		// coins_7 opens every world but keeps 3_2 at 3, because unlocks only raise 0 to 1.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelComplete_3_2"));

		MainMenu.WillOpenWorldIndex = 3;
		// coins_12 opens the gold world named by WillOpenWorldIndex, saves GoldPayERA3Open for
		// world 3 and clears the index.
		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_12, OK);
		Assert.Equal(1, PlayerPrefs.GetInt("GoldPayERA3Open"));
		Assert.Equal(0, MainMenu.WillOpenWorldIndex);

		InAppPayments.inAppbillingCallback(InAppPayments.buy_coins_6, OK);
		Assert.True(WorldUpdater.Purches_skipSuccess);
	}

	[Fact]
	public void GiftPacksBuyTheirProducts() {
		// BuySHLiBaoFunc bills coins_2 by default or with false, and coins_4 with true.
		Bills("coins_2", () => InAppPayments.BuySHLiBaoFunc(101));
		Bills("coins_4", () => InAppPayments.BuySHLiBaoFunc(101, true));
		Bills("coins_2", () => InAppPayments.BuySHLiBaoFunc(101, false));
		Bills("coins_13", () => InAppPayments.BuyTiLiLiBao30(103));
		Bills("coins_10", () => InAppPayments.BuyTiLiLiBao18(104));
		Bills("coins_7", () => InAppPayments.OpenAllMission(105));
		Bills("coins_14_left", () => InAppPayments.OpenLeftMission(106));
		Bills("coins_14_right", () => InAppPayments.OpenRightMission(107));
		// Infinite stamina is cleared first, because when it is already owned the pack shows a
		// toast and bills nothing, as checked next.
		MainMenu.intents_left_infinite = 0;
		Bills("coins_15", () => InAppPayments.BuyTiLiInfiniteLiBao(108));

		MainMenu.intents_left_infinite = 1;
		string output = Output(() => InAppPayments.BuyTiLiInfiniteLiBao(108));
		Assert.Contains("showToast(" + LocaleManager.getLiteral("INTENTS_LEFT_INFINITE_MSG") + ")", output);
		Assert.DoesNotContain("pay(", output);
	}

	[Fact]
	public void ExchangeCodeAwardsItsCoinsAndStamina() {
		// The code is asked for in a Java alert; the answer later arrives in ExchangeCodeResult.
		Assert.Contains("showExchangeCodeAlert(Exchangecode)", Output(InAppPayments.UseExchangeCodeFunc));
		int coins = Coins();
		MainMenu.intents_left = 0;
		manager.ExchangeCodeResult = "100,5";
		// "100,5" gives 100 coins and 5 stamina, and the field goes back to "-3". "0" gives the
		// failure toast.
		Assert.Contains("showToast(兑换成功，获得100金币，获得5点体力)", Output(NextSecond));
		Assert.Equal(coins + 100, Coins());
		Assert.Equal(5, MainMenu.intents_left);
		Assert.Equal("-3", manager.ExchangeCodeResult);

		manager.ExchangeCodeResult = "0";
		Assert.Contains("showToast(兑换失败，无效的兑换码)", Output(NextSecond));
		Assert.Equal("-3", manager.ExchangeCodeResult);
	}

	[Fact]
	public void CancelledPayResultFallsBackOrLeaves() {
		// answers is static, so the SMS channel answer set here is put back to 0 at the end.
		AndroidJavaObject.answers["getCurrentSMSCP"] = 1;
		AndroidManager.GameUIState_showUI = true;
		InAppPayments.BuyTiLiLiBao30(103);
		Assert.DoesNotContain("pay(", Output(() => shop.GetPayResult(CANCEL)));
		AndroidManager.GameUIState_showUI = false;
		// With the game UI hidden, a cancelled coins_13 is followed by a coins_8 bill, and a
		// further cancel loads level selection.
		Bills("coins_8", () => shop.GetPayResult(CANCEL));
		Assert.Contains("Application.LoadLevel LevelSelection", Output(() => shop.GetPayResult(CANCEL)));
		AndroidJavaObject.answers["getCurrentSMSCP"] = 0;

		InAppPayments.BuySHLiBaoFunc(102, true);
		// On channel 0, cancelling the BuySHLiBaoFunc(102, true) purchase calls Java ExitGame.
		Assert.Contains("ExitGame(Exit Game)", Output(() => shop.GetPayResult(CANCEL)));
	}

	[Fact]
	public void JavaHelperCallsTheActivity() {
		Assert.Contains("Java currentActivity.showSubmitPlayerNameAlert(SubmitPlayerNameFunc)", Output(InAppPayments.SubmitPlayerNameFunc));
	}

	[Fact]
	public void RestoreAwardsEachProduct() {
		int coins = Coins();
		shop.purchaseRestoreCallback("[\"coins_1\", \"coins_2\"]");
		// coins_1 is worth 10000 here: the 30000 total less the 20000 that coins_2 adds in the
		// Update test.
		Assert.Equal(coins + 30000, Coins());
	}

	[Fact]
	public void PaySuccessScreenBackReadsTheLevelState() {
		shop.Start();
		MainMenu.currentWorld = 2;
		MainMenu.currentLevel = 5;
		PlayerPrefs.SetInt("LevelComplete_2_5", 3);
		InAppPayments.PayResultSuccess = true;
		// The click lands on the success screen's back button, which clears PayResultSuccess and
		// copies LevelComplete_2_5 into curPointState.
		GUI.Click(620, 520);
		string output = Output(shop.ShowPaySuccessUI);
		Assert.Contains("GUI.Box (204, 150, 870, 450) Textures/pause_bg", output);
		Assert.Contains(LocaleManager.getLiteral("PAY_SUCCESSCONTENT2"), output);
		Assert.False(InAppPayments.PayResultSuccess);
		Assert.Equal(3, WorldUpdater.curPointState);
	}

	[Fact]
	public void ProductsAreFoundById() {
		Assert.Equal("shop_rmb20.0", InAppPayments.getInAppProduct("coins_3").icon);
		Assert.Equal("coins_4", InAppPayments.getProductByNameID("coins_4").name_id);
		// An unknown id gives null from getInAppProduct rather than an exception.
		Assert.Null(InAppPayments.getInAppProduct("coins_99"));
	}
}
