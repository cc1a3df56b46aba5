/*
 * Steps through a script of speaker entries in a UI panel, one entry per call. Start resets the
 * position and calls clear_messagebox, which shows the first entry when bPlayOnStart is set. Each
 * ShowMessageBox call (also the next-message button) displays an entry and advances. After the
 * last entry, btn_closemessage empties and hides the panel, rewinds, and may load a level.
 */
using UnityEngine;

[System.Serializable]
public class script_list
{
	public string sSpeakerName;
	public string sSpeakerMessage;
	public Texture texture_SpeakerImageTexture;
	public AudioClip sSpeakerVoiceFile;
}

public class MessageBoxSystem : MonoBehaviour {

	public script_list[] main_script;
	public bool bPlayOnStart;
	public int nScriptPositionID = 0;
	public GameObject MessageBoxMainObject;
	public UILabel lbl_speakername;
	public UILabel lbl_speakermessage;
	public UITexture texture_speakerimage;
	public AudioSource audio_messagebox;
	public int nLevelIDToLoadOnCompletion=0;

	void Start () 
	{

		// The whole array is replaced with empty entries only when entry 0 is null; otherwise it
		// is left as is.
		if (main_script.Length>0 && main_script[0]==null)
		{
		for(int i=0;i<main_script.Length;i++)
		{
		main_script[i]= new script_list();
		}
		}
	
		nScriptPositionID = 0;
		clear_messagebox();

	}

	public void ShowMessageBox()
	{
		// With 3 entries, calls at positions 0, 1 and 2 each show an entry; the fourth call sees 3
		// is not below the length and closes.
		if (main_script.Length>nScriptPositionID)
		{
			lbl_speakername.text = main_script[nScriptPositionID].sSpeakerName;
			lbl_speakermessage.text = main_script[nScriptPositionID].sSpeakerMessage;
			texture_speakerimage.mainTexture = (Texture2D)main_script[nScriptPositionID].texture_SpeakerImageTexture;
			if (main_script[nScriptPositionID].sSpeakerVoiceFile!=null)
			{
				audio_messagebox.Stop();
				audio_messagebox.clip = main_script[nScriptPositionID].sSpeakerVoiceFile;
				audio_messagebox.loop = false;
				audio_messagebox.pitch = 1;
				audio_messagebox.volume = 1;
				audio_messagebox.Play();
			}
			else
			{
				// Clearing the clip keeps a silent entry from replaying the previous voice.
				audio_messagebox.Stop();
				audio_messagebox.clip = null;
			}	
			MessageBoxMainObject.SetActive(true);
			nScriptPositionID++;
		}
		else
		{
			btn_closemessage();
		}
	}

	public void btn_show_nextmessage()
	{
		ShowMessageBox();
	}

	public void btn_closemessage()
	{
		 lbl_speakername.text = string.Empty;
		 lbl_speakermessage.text = string.Empty;
		texture_speakerimage.mainTexture = null;
		audio_messagebox.Stop();
		audio_messagebox.clip = null;
		nScriptPositionID= 0;
		//Check if we need to load the scene to continue the game play.
		if (nLevelIDToLoadOnCompletion>0)
		{
		// Any ID above zero loads that scene; zero keeps the current one.
		Application.LoadLevel(nLevelIDToLoadOnCompletion);
		}

		MessageBoxMainObject.SetActive(false);
	}

	public void clear_messagebox()
	{
		lbl_speakername.text = string.Empty;
		lbl_speakermessage.text = string.Empty;
		texture_speakerimage.mainTexture = null;
		audio_messagebox.Stop();
		audio_messagebox.clip = null;
		nScriptPositionID= 0;
		if (bPlayOnStart==true)
		{
		// Because Start calls this method, the first entry appears as the scene begins.
		ShowMessageBox();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (Input.GetKeyDown(KeyCode.Space))
		{
		}

	
	}
}
