/*
 * Builds and caches, in static fields, meshes that hold one triangle per cell of a width-by-height
 * grid, split so that no mesh exceeds Unity's vertex limit. GetMeshes reuses the cache when the
 * sizes match; otherwise it calls Cleanup to destroy the old meshes and then builds new ones with
 * GetMesh. Each triangle's three vertices share the cell's position in -1..1 space and differ only
 * in their uv corners, with the cell position repeated in uv2.
 */
using UnityEngine;
[System.Serializable]
public class Triangles : MonoBehaviour {
	[System.NonSerialized]public static Mesh[] meshes;
	[System.NonSerialized]public static int currentTris;
	[System.NonSerialized]public static int currentWidth;
	
	public static bool HasMeshes () {
		if (Triangles.meshes == null)
		{
			return false;
		}
		
		foreach (Mesh mesh in Triangles.meshes)
		{
			// Destroyed meshes also compare equal to null, so any destroyed entry invalidates the
			// cache.
			if (mesh == null)
				return false;
		}
		
		return true;
	}
	
	public static void Cleanup () {
		if (Triangles.meshes == null)
		{
			return;
		}
		
		for (int i = 0; i < Triangles.meshes.Length; i++)
		{
			Mesh mesh = Triangles.meshes[i];
			if (mesh != null)
			{
				Object.DestroyImmediate(mesh);
				Triangles.meshes[i] = null;
			}
		}
		
		Triangles.meshes = null;
	}
	
	public static Mesh[] GetMeshes (int totalWidth, int totalHeight) {
		// Cached meshes are reused only while width and height are unchanged.
		if (Triangles.HasMeshes() && Triangles.currentTris == totalWidth*totalHeight && Triangles.currentWidth == totalWidth)
			return Triangles.meshes;
		
		int maxTris = 21666; // max 65535 verts per mesh...
		int tris = totalWidth*totalHeight;
		Triangles.currentTris = tris;
		Triangles.currentWidth = totalWidth;
		// For example, 200×150 gives 30000 triangles and two meshes: 21666 triangles from offset
		// 0, then 8334 from offset 21666.
		int meshCount = Mathf.CeilToInt((1.0f*tris)/maxTris);
		
		Triangles.Cleanup();
		Triangles.meshes = new Mesh[meshCount];
		
		int currentTri = 0;
		for (int i=0; currentTri < tris; i++, currentTri+=maxTris)
		{
			int remaining = tris-currentTri;
			int count = Mathf.FloorToInt(Mathf.Clamp (remaining, 0, maxTris));
			Triangles.meshes[i] = Triangles.GetMesh (count, currentTri, totalWidth, totalHeight);
		}
		
		return Triangles.meshes;
	}
	
	public static Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight) {
		Mesh m = new Mesh ();
		// DontSave meshes survive scene loads and are not saved, so Cleanup has to destroy them.
		m.hideFlags = HideFlags.DontSave;
		Vector3[] vertices = new Vector3[triCount*3];
		Vector2[] uvs = new Vector2[triCount*3];
		Vector2[] uv2s = new Vector2[triCount*3];
		int[] triangles = new int[triCount*3];
		
		for (int i=0; i<triCount; i++)
		{
			int itri = i*3;
			int itot = triOffset+i;
			float x = (Mathf.Floor(1.0f*(itot%totalWidth))/totalWidth);
			// Integer division picks the row; for example, width 200, height 150 and cell 21666
			// give column 66, row 108, x 0.33 and y 0.72.
			float y = (Mathf.Floor(1.0f*(itot/totalWidth))/totalHeight);
			
			Vector3 v = new Vector3 ((x*2.0f-1),(y*2.0f-1),1);
			
			vertices[itri+0] = v;
			vertices[itri+1] = v;
			vertices[itri+2] = v;
			
			uvs[itri+0] = new Vector2 (0, 0);
			uvs[itri+1] = new Vector2 (1, 0);
			uvs[itri+2] = new Vector2 (0, 1);
			
			uv2s[itri+0] = new Vector2 (x, y);
			uv2s[itri+1] = new Vector2 (x, y);
			uv2s[itri+2] = new Vector2 (x, y);
			
			triangles[itri+0] = itri+0;
			triangles[itri+1] = itri+1;
			triangles[itri+2] = itri+2;
		}
		
		m.vertices = vertices;
		m.triangles = triangles;
		m.uv = uvs;
		m.uv2 = uv2s;
		
		return m;
	}
}
