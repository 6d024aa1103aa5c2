/*
 * Builds one triangle per item of a totalWidth by totalHeight grid and caches the meshes in static
 * fields. The triangles are split over as many meshes as needed. GetMeshes returns the cache when
 * every mesh exists and the item count matches; otherwise Cleanup destroys them and GetMesh builds
 * new chunks. All three vertices of a triangle share the item's grid position: uv carries the
 * corner and uv2 the grid coordinate.
 */
using UnityEngine;

[System.Serializable]
public class Triangles : MonoBehaviour {
	[System.NonSerialized]
	public static Mesh[] meshes;
	[System.NonSerialized]
	public static int currentTris;

	public static bool HasMeshes() {
		if(meshes==null) return false;
		
		foreach(Mesh m in meshes) {
			if(null==m) return false;
		}
		return true;
	}

	public static void Cleanup() {
		if(null==meshes) return;
		
		for(int i=0;i<meshes.Length;i++) {
			if(null!=meshes[i]) {
				DestroyImmediate(meshes[i]);
				meshes[i] = null;
			}
		}
		meshes = null;
	}

	public static Mesh[] GetMeshes(int totalWidth, int totalHeight) {
		// The cache is keyed only on width times height, so 100x200 and 200x100 reuse the same
		// meshes.
		if(HasMeshes() && currentTris==(totalWidth*totalHeight)) return meshes;
		Cleanup();
		
		// 21666 triangles need 64998 vertices, just under the 65535 limit of 16-bit mesh indices.
		int maxTrisPerMesh = 21666;
		int tris = totalWidth*totalHeight;
		currentTris = tris;

		// A 256x256 grid gives 65536 triangles, so ceil(3.02) = 4 meshes; the last one holds 538.
		int count = Mathf.CeilToInt(1.0f*tris/(1.0f*maxTrisPerMesh));
		meshes = new Mesh[count];
		int offset = 0;
		for(int m=0;offset<tris;m++,offset+=maxTrisPerMesh) {
			int triForMesh = Mathf.FloorToInt(Mathf.Clamp(tris-offset, 0, maxTrisPerMesh));
			meshes[m] = GetMesh(triForMesh, offset, totalWidth, totalHeight);
		}
		return meshes;
	}

	public static Mesh GetMesh(int triCount, int triOffset, int totalWidth, int totalHeight) {
		Mesh m = new Mesh();
		// DontSave meshes are not saved with the scene and are freed only by Cleanup.
		m.hideFlags = HideFlags.DontSave;
		Vector3[] vertices = new Vector3[triCount*3];
		Vector2[] uvs = new Vector2[triCount*3];
		Vector2[] uvs2 = new Vector2[triCount*3];
		int[] triangles = new int[triCount*3];
		
		float size = 3f/400f;
		
		for (int v=0; v<triCount; v++) {
			int idx = v*3;
			
			int itemOffset = triOffset+v;
			// x is column/width and y is row/height, both in [0,1), and offset maps them to -1..1.
			// For width 4, item 6 gives x 0.5 in row 1.
			float x = Mathf.Floor(itemOffset%totalWidth)/totalWidth;
			float y = Mathf.Floor(itemOffset/totalWidth)/totalHeight;
			Vector3 offset = new Vector3(x*2-1, y*2-1, 1f);
		
			vertices[idx+0] = offset;
			vertices[idx+1] = offset;
			vertices[idx+2] = offset;
			uvs[idx+0] = new Vector2(0, 0);
			uvs[idx+1] = new Vector2(1, 0);
			uvs[idx+2] = new Vector2(0, 1);
			uvs2[idx+0] = new Vector2(x, y);
			uvs2[idx+1] = new Vector2(x, y);
			uvs2[idx+2] = new Vector2(x, y);
			triangles[idx+0] = idx+0;
			triangles[idx+1] = idx+1;
			triangles[idx+2] = idx+2;
		}
		m.vertices = vertices;
		m.triangles = triangles;
		m.uv = uvs;
		m.uv2 = uvs2;
		return m;
	}
}
