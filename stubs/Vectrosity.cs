// Stands in for the Vectrosity line-drawing plug-in: a line keeps its points, material and width, and
// while drawn it shows as a scene object named after it, at its first point, with its material.
using UnityEngine;

public enum LineType { Continuous }

public class VectorLine
{
	public string name;
	public Vector3[] points3;
	public Material material;
	public float lineWidth, textureScale = 1f;
	public LineType lineType;
	public GameObject vectorObject;

	public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType)
	{
		this.name = name;
		points3 = points;
		this.material = material;
		lineWidth = width;
		this.lineType = lineType;
	}

	public bool drawn { get { return vectorObject != null; } }
}

public static class Vector
{
	public static void SetTextureScale(VectorLine line, float textureScale) { line.textureScale = textureScale; }

	public static void DrawLine3D(VectorLine line)
	{
		if (line.vectorObject != null) return;
		line.vectorObject = new GameObject(line.name == "" ? "Vector line" : line.name);
		line.vectorObject.transform.position = line.points3[0];
		line.vectorObject.AddComponent<MeshRenderer>().sharedMaterial = line.material;
	}

	public static void DestroyLine(ref VectorLine line)
	{
		if (line != null && line.vectorObject != null) Object.Destroy(line.vectorObject);
		line = null;
	}
}
