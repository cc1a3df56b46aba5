using UnityEngine;

/// <summary>
/// Start is empty, so the FileIO reference is never used here.
/// </summary>
public class SaveTotalOpens : MonoBehaviour 
{
	public FileIO file;
	// Use this for initialization
	void Start () 
	{
	
	}
}
