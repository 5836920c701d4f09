using UnityEngine;

/// <summary>
/// Draws a textured strip of the given width through this object's children, taken in child order
/// as waypoints.
/// </summary>
public class wayPointsPathMesh : MonoBehaviour {	
	#region fields
	float lastPathLength;
	public float width = 1f;
	public Color color1 = Color.blue;
	public Color color2 = Color.red;
	public Color color3 = Color.black;
	public Color color4 = Color.white;
	#endregion
	
	#region methods
	void Start() {
		// Only builds its own mesh, renderer and 2x2 checker texture when no MeshFilter exists
		// yet; an existing filter is used as is.
		if(GetComponent<MeshFilter>() == null) {
			// create mesh object
			Mesh mesh = new Mesh();		
			mesh.name = "testMesh";
			mesh.Clear();
			
			// mesh filter
			MeshFilter filter = (MeshFilter)gameObject.AddComponent(typeof(MeshFilter));
			filter.mesh = mesh;
			
			// mesh renderer
			MeshRenderer renderer = (MeshRenderer) gameObject.AddComponent(typeof(MeshRenderer));
 
			
			// create checkerboard texture
			Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
			texture.SetPixel(0, 0, color1);
			texture.SetPixel(1, 0, color2);
			texture.SetPixel(0, 1, color3);
			texture.SetPixel(1, 1, color4);
			// Point filtering keeps the four texels as hard squares instead of blending them.
			texture.filterMode = FilterMode.Point;
			texture.Apply();
			
			// assign the texture to the renderer's material
			renderer.renderer.material.mainTexture = texture;
			renderer.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		}
	}
	
	/// <summary>
	/// Sum of straight distances between consecutive children; zero with fewer than two.
	/// </summary>
	float getPathLength() {
		if(transform.childCount < 2) return 0;
		float len = 0;
		var last = transform.GetChild(0);
		
		for(int i = 1; i < transform.childCount; i++) {			
			var t = transform.GetChild(i);
			len += Vector3.Distance(last.position, t.position);
			last = t;
		}
		return len;
	}
	
	/***
     * generates mesh whenever there are changes to the path
     */
	void generateMesh() {
		if(transform.childCount <2) return;
		
		float pathLength = getPathLength();
		// The total length stands in for change detection, so moving a waypoint without changing
		// the total length leaves the mesh stale.
		if(pathLength == lastPathLength) return;
		lastPathLength = pathLength;
		
		var mesh = GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		
		// Each of the childCount-1 segments uses six unshared vertices, so the last six slots stay
		// zero.
		int totalVertexCount = transform.childCount * 6;
		
		// Arrays Containing What We Need To Create A Mesh With
		Vector3[] vertices = new Vector3[totalVertexCount];
		int[] triangles = new int[totalVertexCount];
		Vector2[] uvs = new Vector2[totalVertexCount];
		
		var t0 = transform.GetChild(0);
		int j = 0;
		
		for(int i = 1; i < transform.childCount; i++) {
			var t1 = transform.GetChild(i);
			var heading =  t0.position - t1.position;
			
			// creates a mesh from the way points
			var prev = Quaternion.LookRotation(heading);
			// Turning the heading by 90 degrees about up gives the sideways direction for the
			// strip edges.
			var rot = prev * Quaternion.AngleAxis(90, Vector3.up);
			var next = rot;
			
			if(i < transform.childCount - 1) {
				var t2 = transform.GetChild(i + 1);
				var nextHeading = t1.position - t2.position;
				
				// Inner waypoints use the average of both segment headings so neighbouring
				// segments meet at the same edge points.
				next = Quaternion.Lerp(prev, Quaternion.LookRotation(nextHeading), 0.5f) * Quaternion.AngleAxis(90, Vector3.up);
			}
			
			if(i > 1) {
				var t2 = transform.GetChild(i - 2);
				var prevHeading = t2.position - t0.position;
				
				rot = Quaternion.Lerp(prev, Quaternion.LookRotation(prevHeading), 0.5f) * Quaternion.AngleAxis(90, Vector3.up);
			}
			
			// The texture repeats once per unit along the path: a 3 unit segment gives v from 0 to 3.
			var pathLen = heading.magnitude;
			
			// Each edge lies half the width to its side of the waypoints.
			var p0 = rot * Vector3.forward * width * 0.5f;
			var p1 = next * Vector3.forward * width * 0.5f;
		
			// first triangle
			vertices[j] = t0.position + p0;
	        vertices[j + 1] = t1.position + p1;
	        vertices[j + 2] = t0.position - p0;
			
	        triangles[j] = j;
	        triangles[j + 1] = j + 1;
	        triangles[j + 2] = j + 2;
			
	        uvs[j] = new Vector2(0, 0);
	        uvs[j + 1] = new Vector2(0, pathLen);
	        uvs[j + 2] = new Vector2(1, 0);
			
			j += 3;
			
			// second triangle
			vertices[j] = t1.position + p1;
			vertices[j + 1] = t1.position - p1;
			vertices[j + 2] = t0.position - p0;
			
			triangles[j] = j;
			triangles[j + 1] = j + 1;
			triangles[j + 2] = j + 2;
			
			uvs[j] = new Vector2(0, pathLen);
			uvs[j + 1] = new Vector2(1, pathLen);
			uvs[j + 2] = new Vector2(1, 0);
			
			j += 3;
			
			// next iteration
			t0 = t1;
		}
		
		// Assign Our Mesh To Our MeshFilter
		mesh.vertices = vertices;
		mesh.uv = uvs;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
	}
	
	void Update() {
		generateMesh();
	}
	#endregion
}
