/*
 * Attaches a single integer level number to a GameObject as a component.
 */
using UnityEngine;

public class LevelID : MonoBehaviour {

public int nLevelID;
}
