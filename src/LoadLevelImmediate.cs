/*
 * Loads the scene at build index nLevelToLoad as soon as it starts.
 */
using UnityEngine;

public class LoadLevelImmediate : MonoBehaviour {
	
	public int nLevelToLoad;

	void Start() { 
		Application.LoadLevel(nLevelToLoad);
	}
}
