/*
 * Maps keys to fixed Chinese UI text; the shop and the tests read toast and pay-success messages
 * through getLiteral.
 */
using System.Collections.Generic;

public class LocaleManager {
	static Dictionary<string, string> literals = new Dictionary<string, string> {
		{"INTENTS_LEFT_INFINITE_MSG", "您已拥有无限体力，无需再次购买"},
		{"BUY_CANCEL", "购买已取消"},
		{"PAY_SUCCESSWORDS", "购买成功"},
		{"PAY_SUCCESSCONTENT0", "感谢您的支持！"},
		{"PAY_SUCCESSCONTENT1", "道具已发放，请查收。"},
		{"PAY_SUCCESSCONTENT2", "如有疑问，请拨打客服电话。"}
	};

	//没有的词条返回词条名
	public static string getLiteral(string key) {
		string literal;
		// TryGetValue avoids the KeyNotFoundException that the indexer would throw.
		return literals.TryGetValue(key, out literal) ? literal : key;
	}
}
