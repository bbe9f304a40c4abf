using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TownData
{
	public int shopLevel;
	public int shopExp;
	public int mercLevel;
	public int mercExp;
	public int templeLevel;
	public int templeExp;
	
	public int ShopLevel { get { return shopLevel; } }
	public int ShopExp { get { return shopExp; } }
	public int MercLevel { get { return mercLevel; } }
	public int MercExp { get { return mercExp; } }
	public int TempleLevel { get { return templeLevel; } }
	public int TempleExp { get { return templeExp; } }
	
	public List<ItemData> shopInventory = new List<ItemData>();
	public List<CharData> mercCharData = new List<CharData>();
	
	public double lastShopUpdateTime;
	public double nextShopUpdateTime;
	public double lastMercUpdateTime;
	public double nextMercUpdateTime;
}
