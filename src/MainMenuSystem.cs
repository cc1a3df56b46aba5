/*
 * Holds Inspector-assigned references to the tournaments results button, its indicator, lock image
 * and button label; it defines no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuSystem : MonoBehaviour
{
    public GameObject obj_tournaments_resultsbutton;
    public GameObject obj_tournaments_resultsbutton_indicator;
    public GameObject obj_tournaments_button_locked_image;
    public UILabel obj_tournaments_button_text;
}
