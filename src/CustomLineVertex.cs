/*
 * Plain data for one line point: origin, white, width 1 by default.
 */
using UnityEngine;

public class CustomLineVertex
{
	public Vector3 position = Vector3.zero;
	public Color color = Color.white;
	public float width = 1.0f;
}
