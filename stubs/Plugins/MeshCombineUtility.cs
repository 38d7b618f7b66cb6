/*
 * Working replacement for the mesh-combining helper that CombineChildren calls: it merges mesh
 * instances into one new Mesh, each instance's vertices moved by its matrix and the triangles of
 * its sub-mesh re-indexed. Triangle strips are a drawing detail, so generateStrips changes nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
    public struct MeshInstance
    {
        public Mesh mesh;

        public int subMeshIndex;

        public Matrix4x4 transform;
    }

    public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
    {
        List<Vector3> vertices = new List<Vector3>();
        List<int> triangles = new List<int>();
        foreach (MeshInstance combine in combines)
        {
            if (combine.mesh == null)
                continue;
            int offset = vertices.Count;
            foreach (Vector3 vertex in combine.mesh.vertices)
                vertices.Add(combine.transform.MultiplyPoint(vertex));
            foreach (int index in combine.mesh.GetTriangles(combine.subMeshIndex))
                triangles.Add(index + offset);
        }
        Mesh mesh = new Mesh();
        mesh.name = "Combined Mesh";
        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles.ToArray();
        return mesh;
    }
}
