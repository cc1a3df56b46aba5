/*
 * On start, fills the player card labels from saved data, using sVar26 as the name and sVar32 as
 * the id, or empty text when a value is null or empty.
 */
using UnityEngine;

public class MembershipRewards : MonoBehaviour {
	public UILabel lbl_playercard_name;
	public UILabel lbl_playercard_id;
	public UITexture texture_playercard;
	public FileIO file;
	

	void Start() {
		file.LoadGameData();
		if(file.sVar26 != null && file.sVar26.Length > 0 && file.sVar26 != string.Empty) {
			lbl_playercard_name.text = file.sVar26;
		} else {
			lbl_playercard_name.text = string.Empty;
		}
		if(file.sVar32 != null && file.sVar32.Length > 0 && file.sVar32 != string.Empty) {
			lbl_playercard_id.text = file.sVar32;
		} else {
			lbl_playercard_id.text = string.Empty;
		}
	}
}
