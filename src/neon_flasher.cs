/*
 * Fades a reddish texture's opacity up and down every frame, bouncing the alpha between 100/255
 * and 250/255.
 */
using UnityEngine;

public class neon_flasher : MonoBehaviour {
	public UITexture neon_flasher_texture;
	int nIncrement;
	bool bReverse;
	float fAmount;
	// Use this for initialization
	void Start () {
		bReverse = false;
		nIncrement = 3;
		fAmount = 100;
	}
	
	// Update is called once per frame
	void Update () {
		// Steps before the bounds check, so from 100 in steps of 3 it lands exactly on 250, then
		// the step flips to -3 and it heads back down.
		fAmount+= nIncrement;
		if(fAmount >= 250)
		{
			bReverse = true;
		}
		else if(fAmount <= 100)
		{
			bReverse = false;
		}
		if(!bReverse)
		{
			nIncrement = 3;
		}
		else if(bReverse)
		{
			nIncrement = -3;
		}
		
		neon_flasher_texture.color = new Color(1f, 0.5f, 0.5f, fAmount/255f);
	}
}
