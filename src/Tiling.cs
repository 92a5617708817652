using UnityEngine;

/// <summary>
/// Scrolls the main texture sideways each frame.
/// </summary>
public class Tiling : MonoBehaviour 
{
	public Renderer rend;
	float offset;
	public float scrollSpeed = 0.6f;
	// Update is called once per frame
	void Update () 
	{
		// Added per frame, not per second, so speed depends on frame rate; the offset wraps from 1
		// to −1.
		offset+=scrollSpeed;
		
		if(offset>=1)
		{
			offset=-1;
		}
		rend.material.SetTextureOffset ("_MainTex",new Vector2(-offset,0));
	}
}
