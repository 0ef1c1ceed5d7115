// Stand-in for the Umeng analytics SDK (Umeng.GA): each event is printed instead of being sent.
using System;

namespace Umeng {
	public class GA {
		public enum PaySource { }

		public enum BonusSource { Source3 = 3 }

		public static void Pay(double cash, PaySource source, double coin) {
			Console.WriteLine("Umeng.GA.Pay cash " + cash + " source " + source + " coin " + coin);
		}

		public static void Pay(double cash, PaySource source, string item, int amount, double price) {
			Console.WriteLine("Umeng.GA.Pay cash " + cash + " source " + source + " item " + item + " x" + amount + " price " + price);
		}

		public static void Bonus(double coin, BonusSource source) {
			Console.WriteLine("Umeng.GA.Bonus coin " + coin + " source " + source);
		}

		public static void Bonus(string item, int amount, double price, BonusSource source) {
			Console.WriteLine("Umeng.GA.Bonus item " + item + " x" + amount + " price " + price + " source " + source);
		}
	}
}
