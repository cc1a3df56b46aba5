/*
 * Serializable data for one level entry: its objects, lock flag, name string, rank requirement and
 * label.
 */
using UnityEngine;
using System;

[System.Serializable]
public class level_list 
{		
	public GameObject obj_level;
	public GameObject obj_lock_object;
	public bool bLocked;
	public string sLevelNameToLoad;
	
	public int nRankToUnlock;
	public UILabel lbl_rankmessage;
}
