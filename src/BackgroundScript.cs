using UnityEngine;
using System.Collections.Generic;

public class BackgroundScript : MonoBehaviour {

	public int number1;
	public int number2;
	public int number3;
	public int number4;

	void Start () {
		// Get a temporary handle to the Mesh referenced by the gameObject's MeshFilter component
		Mesh mesh = GetComponent<MeshFilter> ().mesh;
		// Create a new List that contains the same information as the mesh's triangles
		var tempTriangles = new List<int> (mesh.triangles);
		// Remove 3 elements from the new list for each selected triangle
		tempTriangles.RemoveRange (number1*3, 3);
		// Each removal shifts later triangles down by one, so the offsets 1, 2 and 3 assume
		// number1 < number2 < number3 < number4, all in original indices. For example, original
		// triangle 5 sits at index 4 after one removal.
		tempTriangles.RemoveRange ((number2-1)*3, 3);
		tempTriangles.RemoveRange ((number3-2)*3, 3);
		tempTriangles.RemoveRange ((number4-3)*3, 3);
		// Assign the new list to the mesh's triangles
		mesh.triangles = tempTriangles.ToArray ();
	}
}
