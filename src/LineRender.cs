/*
 * Draws one line in normalized screen space after the camera renders; SetLinePos stores its ends
 * in static fields, shared by every instance.
 */
using UnityEngine;

public class LineRender : MonoBehaviour {

	public Material mat;
	
	private static Vector3 startVertex;
	private static Vector3 endVertex;
	
	private void OnPostRender()
	{
		GL.PushMatrix ();
		mat.SetPass (0);
		GL.LoadOrtho();
		GL.Begin(GL.LINES);
		GL.Vertex(startVertex);
		GL.Vertex(endVertex);
		GL.End();
		GL.PopMatrix ();
	}
	
	
	public void SetLinePos(Vector3 startPosition, Vector3 endPosition)
	{
		startVertex.x = startPosition.x / Screen.width;
		startVertex.y = startPosition.y / Screen.height;
		
		endVertex.x = endPosition.x / Screen.width;	
		// GUI y counts from the top, so it is flipped.
		endVertex.y = (Screen.height - endPosition.y) / Screen.height;
	}
}
