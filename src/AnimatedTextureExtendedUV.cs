/*
 * Animates a sprite sheet by moving the main texture offset every frame. The cell index is elapsed
 * time times fps, wrapped by totalCells, and colNumber and rowNumber shift the first cell. It
 * writes to the shared material, so every renderer using that material animates together.
 */
using UnityEngine;

public class AnimatedTextureExtendedUV: MonoBehaviour {

	public int colCount =  4;
	public int rowCount =  4;
	
	public int rowNumber =  0;
	public int colNumber =  0;
	
	public int totalCells =  4;
	public int fps =  10;

	Vector2 offset;
	
	// Update is called once per frame
	void Update ()
	{
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	
	void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells,int fps)
	{
		// Calculate index
		int index = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % totalCells;
		
		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 size =  new Vector2(sizeX,sizeY);
		
		// split into horizontal and vertical index
		int uIndex = index % colCount;
		int vIndex = index / colCount;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		float offsetX = (uIndex + colNumber) * size.x;
		// Rows count down from the top. With rowCount 4, size.y is 0.25, so vIndex 1 and rowNumber
		// 0 give offsetY = 0.75 - 0.25 = 0.5.
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
		Vector2 offset = new Vector2(offsetX,offsetY);
		
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale ("_MainTex",  size);
	}
}
