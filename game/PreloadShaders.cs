/*
 * At Awake, builds a two-by-two rectangle mesh and adds one child object per listed shader name.
 * Each child has a MeshFilter holding that shared mesh and a MeshRenderer with a new material
 * using the shader found by name, so every listed shader has a renderer in the scene.
 */
using UnityEngine;
using System.Collections.Generic;


public class PreloadShaders : MonoBehaviour
{
    public List<string> shaders;
    void Awake()
	{
        // Generate a small mesh that can be used for any
        // Graphics.DrawMesh calls
        var mesh = new Mesh();
        mesh.name = "generated rectangle";
        // The corners span -1 to 1 in x and y, with one layer at z 0.01 and one at -0.01.
        mesh.vertices = new[] {
                new Vector3(-1,-1, 0.01f), // 0
                new Vector3(-1, 1, 0.01f), // 1
                new Vector3( 1, 1, 0.01f), // 2
                new Vector3( 1,-1, 0.01f), // 3
                new Vector3(-1,-1, -0.01f), // 4
                new Vector3(-1, 1, -0.01f), // 5
                new Vector3( 1, 1, -0.01f), // 6
                new Vector3( 1,-1, -0.01f), // 7
            };
        mesh.uv = new[] {
            new Vector2(0,0),
            new Vector2(0,1),
            new Vector2(1,1),
            new Vector2(1,0),
            new Vector2(0,0),
            new Vector2(0,1),
            new Vector2(1,1),
            new Vector2(1,0)
        };
        // The first two triangles cover the rectangle, and the last two repeat them with reversed
        // winding, so the rectangle has faces pointing both ways.
        mesh.triangles = new[] { 0, 1, 2, 2, 3, 0, 0, 2, 1, 2, 0, 3 };

        mesh.RecalculateNormals();
        mesh.RecalculateBounds();

        for (var i = 0; i < shaders.Count; i++)
		{
            var shader = Shader.Find(shaders[i]);
            // Each child object is named after its shader.
            var go = new GameObject(shader.name);

            var meshFilter = go.AddComponent<MeshFilter>();
            // Every child holds the same Mesh instance created above.
            meshFilter.mesh = mesh;

            var mat = new Material(shader);
            var meshRenderer = go.AddComponent<MeshRenderer>();
            meshRenderer.material = mat;

            // Children sit at this object's origin with unit local scale.
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
    }
}
