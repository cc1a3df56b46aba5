/*
 * Opens the terms page in the browser, and closes this panel by reactivating the lobby object and
 * deactivating its own.
 */
using UnityEngine;

public class AccountSystem : MonoBehaviour 
{
	public GameObject lobby_system_object;
	public SlotMachine main_game_code;

	void OnEnable()
	{

	}


    public void btn_link_to_terms()
    {
        Application.OpenURL("http://www.studio-site.example/?page_id=41");
    }


	public void btn_close_account_system()
	{
		lobby_system_object.SetActive(true);
		this.gameObject.SetActive(false);
	}

}
