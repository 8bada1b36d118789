/*
 * Static helpers. ColorWithAlpha returns a copy of the color struct with its alpha replaced.
 * FlipLocalCoord negates one axis of the local position.
 */
using UnityEngine;

public class Helper 
{
	public static Color ColorWithAlpha(Color c, float a)
	{
		c.a = a;
		return c;
	}
	
	public static void FlipLocalCoord(Transform t, string coord)
	{
		// Any string other than "x", "y" or "z" leaves the position unchanged.
		switch(coord)
		{
			case "x":
				t.localPosition = new Vector3(-t.localPosition.x, t.localPosition.y, t.localPosition.z);
				break;
			case "y":
				t.localPosition = new Vector3(t.localPosition.x, -t.localPosition.y, t.localPosition.z);
				break;
			case "z":
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, -t.localPosition.z);
				break;
		}
	}
}
