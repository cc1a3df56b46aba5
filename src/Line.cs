using UnityEngine;

/// <summary>
/// One reel: its column of tiles in order along the reel. Each roll moves every tile back one cell.
/// </summary>
public class Line : MonoBehaviour {

	public int idx;
	public Tile[] items;

	// Called through SendMessage while the reel spins (true) and once more as it stops (false);
	// both move the reel one cell. The tile that leaves index 0 comes back at the last index with a
	// new symbol, and every tile takes its new slot's position and name.
	void RollCells(bool isRolling)
	{
		Tile first = items [0];
		for (int k = 0; k < items.Length - 1; k++) {
			items [k] = items [k + 1];
		}
		items [items.Length - 1] = first;
		first.SetTileType (Random.Range (0, PayData.totalSymbols));

		for (int k = 0; k < items.Length; k++) {
			Tile tile = items [k];
			tile.idx = k;
			tile.gameObject.name = "Tile" + (k + 1).ToString ("000");
			tile.transform.localPosition = Vector3.forward * (float)k * tile.height;
			tile.transform.SetAsLastSibling ();
		}
	}
}
