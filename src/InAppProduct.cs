//商店里的一个商品
public class InAppProduct {
	public string name_id; //购买代码，如 coins_1
	public string name_literal; //称号；为空时商店不显示
	public string icon; //Textures/ 下的图标

	/// <summary>
	/// The fields stay writable after construction, and the tests reset the first product's
	/// name_literal to "0_coins" after a hot-sell purchase.
	/// </summary>
	public InAppProduct(int id, string name_id, string name_literal, string desc_literal, string price, string icon, bool consumed) {
		this.name_id = name_id;
		this.name_literal = name_literal;
		this.icon = icon;
	}
}
