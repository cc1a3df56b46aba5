/*
 * Enabling this panel hides the lobby; btn_close shows the lobby again and hides the panel.
 */
using UnityEngine;

public class SettingsAndCredits : MonoBehaviour
{
    public LobbySystem main_lobby = null;

    void OnEnable()
    {
        main_lobby.gameObject.SetActive(false);
    }

    public void btn_close()
    {
        main_lobby.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
