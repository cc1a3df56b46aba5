using UnityEngine;
using System.Collections;

/// <summary>
/// One cell of a reel: holds its symbol, shows it as a sprite named after the symbol, and grows
/// for a moment when it is part of a win.
/// </summary>
public class Tile : MonoBehaviour {

	public float height;
	public SlotMachine slotMachine;
	public Line lineScript;
	public int idx;

	int tileType;
	UISprite sprite;
	bool isChoice;
	Vector3 choiceScale;

	public void SetTileType(int type)
	{
		tileType = type;
		if (sprite == null) {
			sprite = GetComponent<UISprite> ();
			if (sprite == null) {
				sprite = gameObject.AddComponent<UISprite> ();
			}
		}
		sprite.spriteName = SymbolName (type);
	}

	public int GetTileType()
	{
		return tileType;
	}

	//highlight as a winning cell for dTime seconds
	public void ShowChoice(float dTime)
	{
		if (isChoice == false) {
			isChoice = true;
			choiceScale = transform.localScale;
			transform.localScale = choiceScale * 1.2f;
		}
		StopAllCoroutines ();
		StartCoroutine (DelayUnSetChoice (dTime));
	}

	public void UnSetChoice()
	{
		if (isChoice == true) {
			isChoice = false;
			transform.localScale = choiceScale;
		}
	}

	IEnumerator DelayUnSetChoice(float dTime)
	{
		yield return new WaitForSeconds (dTime);
		UnSetChoice ();
	}

	static string SymbolName(int type)
	{
		if (type == PayData.wildIndex) {
			return "wild";
		} else if (type == PayData.scatterIndex) {
			return "scatter";
		} else if (type == PayData.bonus1Index) {
			return "bonus1";
		} else if (type == PayData.bonus2Index) {
			return "bonus2";
		} else if (type == PayData.progressiveIndex) {
			return "progressive";
		}
		return "symbol_" + type;
	}
}
