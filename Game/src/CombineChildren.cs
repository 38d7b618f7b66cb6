/*
 * Merges the meshes of this object and its children into one mesh per material and hides the
 * source renderers. Start collects each child MeshFilter whose Renderer is enabled and has a mesh,
 * and maps it into this object's local space. It groups one instance per material slot in a
 * Hashtable keyed by material, then disables that child's renderer. If only one material was
 * found, the combined mesh goes on this object's own MeshFilter and renderer. Otherwise each
 * material gets a new child object named "Combined mesh" that carries its own combined mesh.
 */
using System;
using System.Collections;
using UnityEngine;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour
{
	/// <summary>
	/// Passed unchanged to MeshCombineUtility.Combine for every combined mesh built here.
	/// </summary>
	public bool generateTriangleStrips = true;

	private void Start()
	{
		// GetComponentsInChildren also returns this object's own MeshFilter, so its mesh is merged
		// and its renderer disabled like any child's.
		MeshFilter[] filters = base.GetComponentsInChildren<MeshFilter>();
		Matrix4x4 matrix = base.transform.worldToLocalMatrix;
		Hashtable instancesByMaterial = new Hashtable();
		for (int i = 0; i < filters.Length; i++)
		{
			MeshFilter meshFilter = filters[i];
			Renderer renderer = filters[i].GetComponent<Renderer>();
			MeshCombineUtility.MeshInstance meshInstance = default(MeshCombineUtility.MeshInstance);
			meshInstance.mesh = meshFilter.sharedMesh;
			if (renderer != null && renderer.enabled && meshInstance.mesh != null)
			{
				// Multiplying this object's worldToLocal by the child's localToWorld expresses the
				// child relative to this object, so the combined mesh lines up once it sits under
				// this transform.
				meshInstance.transform = matrix * meshFilter.transform.localToWorldMatrix;
				Material[] sharedMaterials = renderer.sharedMaterials;
				for (int j = 0; j < sharedMaterials.Length; j++)
				{
					// Clamps to the last submesh when a renderer has more materials than the mesh
					// has submeshes: with 3 materials and 2 submeshes, slot j=2 uses submesh 1.
					meshInstance.subMeshIndex = Math.Min(j, meshInstance.mesh.subMeshCount - 1);
					// The table is keyed by material reference, so renderers that share one
					// material end up in the same list and in the same combined mesh.
					ArrayList instances = (ArrayList)instancesByMaterial[sharedMaterials[j]];
					if (instances != null)
					{
						instances.Add(meshInstance);
					}
					else
					{
						instances = new ArrayList();
						instances.Add(meshInstance);
						instancesByMaterial.Add(sharedMaterials[j], instances);
					}
				}
				renderer.enabled = false;
			}
		}
		foreach (DictionaryEntry dictionaryEntry in instancesByMaterial)
		{
			ArrayList instances = (ArrayList)dictionaryEntry.Value;
			MeshCombineUtility.MeshInstance[] combines = (MeshCombineUtility.MeshInstance[])instances.ToArray(typeof(MeshCombineUtility.MeshInstance));
			// Count is the number of distinct materials, so this branch only runs when every
			// gathered slot used one material.
			if (instancesByMaterial.Count == 1)
			{
				if (base.GetComponent(typeof(MeshFilter)) == null)
				{
					base.gameObject.AddComponent(typeof(MeshFilter));
				}
				if (!base.GetComponent("MeshRenderer"))
				{
					base.gameObject.AddComponent<MeshRenderer>();
				}
				MeshFilter meshFilter = (MeshFilter)base.GetComponent(typeof(MeshFilter));
				meshFilter.mesh = MeshCombineUtility.Combine(combines, this.generateTriangleStrips);
				base.GetComponent<Renderer>().material = (Material)dictionaryEntry.Key;
				// Turned back on because this object's own renderer may have been disabled in the
				// gathering loop above.
				base.GetComponent<Renderer>().enabled = true;
			}
			else
			{
				GameObject combinedObject = new GameObject("Combined mesh");
				// Zero local position, identity rotation and unit scale make the child's space
				// equal this object's space, which the instance transforms were built in.
				combinedObject.transform.parent = base.transform;
				combinedObject.transform.localScale = Vector3.one;
				combinedObject.transform.localRotation = Quaternion.identity;
				combinedObject.transform.localPosition = Vector3.zero;
				combinedObject.AddComponent(typeof(MeshFilter));
				combinedObject.AddComponent<MeshRenderer>();
				combinedObject.GetComponent<Renderer>().material = (Material)dictionaryEntry.Key;
				MeshFilter meshFilter = (MeshFilter)combinedObject.GetComponent(typeof(MeshFilter));
				meshFilter.mesh = MeshCombineUtility.Combine(combines, this.generateTriangleStrips);
			}
		}
	}
}
