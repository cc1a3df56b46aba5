/*
 * Serializable shop entries edited in the inspector, each with an icon, a sale flag and text
 * fields; the gold entries hold their amounts as strings.
 */
using UnityEngine;

[System.Serializable]
public class gold_items_list
{
	
	public Texture gold_item_icon;
	public string gold_item_basegold;
	public string gold_item_multiplier;
	public string gold_final_gold;
	public bool bGold_item_sale_status;
	public string gold_item_price;
	
}

[System.Serializable]
public class items_list
{
	
	public Texture item_icon;
	public string item_description;

	public string item_price;
	public bool bItem_sale_status;

}
