/*
 * Spins this object each frame and, after nTotalWaitTime one-second waits, loads the scene at
 * build index nLevelToLoad.
 */
using UnityEngine;
using System.Collections;

public class spinner_levelload : MonoBehaviour {
	public int nLevelToLoad;
	public int nTotalWaitTime;

	bool bDoOnce;
	int nTimer;

	// Use this for initialization
	void Start () 
	{
		bDoOnce = false;
	}

	IEnumerator WaitTimer(float dTime)
	{
		yield return new WaitForSeconds(dTime);
		bDoOnce = false;
		nTimer++;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bDoOnce == false)
		{
			// Stays set until a wait finishes, so only one timer runs at a time and the load is
			// requested once.
			bDoOnce = true;
			if(nTimer >= nTotalWaitTime)
			{
				Application.LoadLevel(nLevelToLoad);
			}
			else
			{
				StartCoroutine(WaitTimer(1));
			}

		}

		this.gameObject.transform.Rotate(new Vector3(0,0,-3));
	
	}
}
