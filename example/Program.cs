/*
 * Runs one scripted session on a 1280x720 screen. Each Frame advances the stub clock, then runs
 * Update before OnGUI. A click is set just before the frame that should see it. Java answers are
 * given by calling GetPayResult or by writing ExchangeCodeResult.
 */
using System;
using UnityEngine;

// Does the Unity host's part for InAppPayments: Start once, then Update and OnGUI each frame,
// a player's clicks, and the Java side's answers.
public class Program {
	static InAppPayments shop;

	static void Frame(float seconds, string what) {
		Console.WriteLine("== " + what);
		Time.realtimeSinceStartup += seconds;
		shop.Update();
		shop.OnGUI();
		// A click that no button took is dropped here, so it cannot fire a button in a later
		// frame.
		GUI.clicked = false;
	}

	public static void Main() {
		Screen.width = 1280;
		Screen.height = 720;
		shop = new InAppPayments();
		shop.Start();
		InAppPayments.is_enabled = true;
		Frame(0.5f, "the shop opens");

		// On a 1280x720 screen GetRealRect scales by 1, so design coordinates are used as they
		// stand.
		GUI.Click(440, 360);
		Frame(0.5f, "click the 6 元 product");
		GUI.Click(660, 360);
		Frame(0.5f, "click the 10 元 product while the answer is awaited");
		Frame(0.5f, "a second later: the purchase is unpaid");

		Console.WriteLine("== Java: the pay result");
		shop.GetPayResult("STATE_COMPLETE_CANCEL|true");

		GUI.Click(80, 650);
		Frame(1, "click back");

		Console.WriteLine("== use an exchange code");
		InAppPayments.UseExchangeCodeFunc();
		// The next frame's Update reads this "coins,stamina" string and resets it to "-3", as the
		// exchange code test checks.
		AndroidManager.GetInstance().ExchangeCodeResult = "100,5";
		Frame(1, "Java: the code gives 100 coins and 5 stamina");
		Console.WriteLine("coins " + LevelSelection.coins_manager.GetPoints() + ", stamina " + MainMenu.intents_left + ", shop open " + InAppPayments.is_enabled);
	}
}
