using UnityEngine;

/// <summary>
/// The line drawn through the cells of the payline being shown.
/// </summary>
public class HighlightLine : MonoBehaviour {

	//world positions of the payline's cells, one per reel
	public Vector3[] path;
	public bool isVisible;

	public void DrawLines()
	{
		SetVisible (path != null && path.Length > 1);
	}

	public void SetVisible(bool visible)
	{
		isVisible = visible;
	}
}
