/*
 * Builds a flat render mesh with the same outline as the object's 2D polygon collider. On Awake,
 * which also runs in edit mode, the collider's path points become the vertices and UVs and are
 * then triangulated.
 */
using UnityEngine;

[RequireComponent(typeof(PolygonCollider2D))]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[ExecuteInEditMode]
public class ColliderToMesh : MonoBehaviour
{
	
	private PolygonCollider2D pc2;
	
	void Awake()
	{
		pc2 = gameObject.GetComponent<PolygonCollider2D>();
		
		// The mesh is built from the first path, the one the Triangulator gets.
		int totalPointCount = pc2.points.Length;
		
		MeshFilter mf = GetComponent<MeshFilter>();
		
		Mesh mesh = new Mesh();
		
		Vector2[] colliderPathPoints = pc2.points;
		Vector3[] verticesArray = new Vector3[totalPointCount];
		Vector2[] uvArray = new Vector2[verticesArray.Length];
		
		for (int i = 0; i < totalPointCount; i++)
		{
			Vector2 currColliderPoint = colliderPathPoints[i];
			verticesArray[i] = new Vector3(currColliderPoint.x, currColliderPoint.y, 0f);
		}

		for (int i = 0; i < uvArray.Length; i++) {
		 	// UVs reuse the local x and y, so the texture is laid out in object units and is not
		 	// stretched to fit the shape.
		 	uvArray[i] = new Vector2(verticesArray[i].x, verticesArray[i].y);
		}

		Triangulator tr = new Triangulator(colliderPathPoints);
		var triangles = tr.Triangulate();

		mesh.Clear();
		mesh.vertices = verticesArray;
		mesh.triangles = triangles;
		mesh.uv = uvArray;
		mf.mesh = mesh;
	}
	
	
}
