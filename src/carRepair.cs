using UnityEngine;
using System.Collections;


/// <summary>
/// Morphs this object's mesh back toward sourceMesh; both meshes must share the same vertex count
/// and order, since vertices are matched by index.
/// </summary>
[System.Serializable()]
public class carRepair : MonoBehaviour {
	
	private Mesh currentMesh;
	public Mesh sourceMesh;
	
	private int meshLength;
	private int progress;
	
	private System.Collections.Generic.List<cellVar> deltaMesh=new System.Collections.Generic.List< cellVar >();
	public virtual void  Start (){
		currentMesh = GetComponent<MeshFilter>().mesh;
		meshLength = currentMesh.vertexCount;
		
		// A mismatch only logs; setMesh would still index sourceMesh up to meshLength and can run
		// past its arrays.
		if (meshLength != sourceMesh.vertexCount) Debug.Log("Are you sure that your mesh filters are ready to morph?");//checking if we can morph our mesh filter
	}
    /// <summary>
    /// Builds the per-vertex delta list, then starts the morph; only vertices that differ get an
    /// entry, so an undamaged mesh morphs nothing.
    /// </summary>
    public virtual IEnumerator  setMesh (){
		
		deltaMesh.Clear(); //deleting the lis tfrom the last transform
		int lastI =0;
		for (var i = 0; i < meshLength; i ++){ // makign a list of dleta position for the normals and vertex 
			if (currentMesh.vertices[i] != sourceMesh.vertices[i]) { //checking if current point and dest point are the same, if not,..
				var cell = new cellVar();
				cell.index = i;
				cell.vert = sourceMesh.vertices[i] - currentMesh.vertices[i]; // compute the delta for this vertex
				cell.norm = sourceMesh.normals[i] - currentMesh.normals[i]; // and compute the delta for the normals of this vertes
				deltaMesh.Add(cell); // store that in the list
			}
			// Yields one frame after roughly every 31 vertices so a large mesh does not stall a
			// single frame.
			if(i>lastI+30){// Zo wait every small amount of vertexes to give a descent frame rate
				lastI = i;
				yield return new WaitForEndOfFrame();// a descent framerate
				
			}
		}
		StartCoroutine(morphing (100)); // Begin morphing delta list into current vet
		
	}
	/// <summary>
	/// Each pass adds one hundredth of every delta, so the mesh reaches sourceMesh only when
	/// incProgress is 100; a smaller value stops partway.
	/// </summary>
	public virtual IEnumerator morphing ( int incProgress  ){
		progress = 0; // scalar for delta list in which we store the starting point between the two vertex
		// Edits go into copies because the mesh arrays are only applied on assignment back to the
		// mesh.
		Vector3[] tempVerts = currentMesh.vertices; // Ugly step here, i know, but..  unity do not allow to read/write vertices manually in an easy way - and it's sloowwww with getColor, so i lose time here
		Vector3[] tempNormals = currentMesh.normals; // current normals are stored here in temp arrays
		int lastI = 0;
		while (progress < incProgress){ //as long as the goal is not reached, i is the value of the progression
			for (var i = 0; i < deltaMesh.Count; i ++){		//for every point that need to be changed
				
				var cell = deltaMesh[i];
				tempVerts[cell.index] = tempVerts[cell.index] + cell.vert/100; // sum the Curretposition with delta*n/100, i'ant be any easier
				tempNormals[cell.index] = tempNormals[cell.index] + cell.norm/100; // same thing here, for normals - happy shading ;)
				// lastI is not reset per pass, so after the first pass the in-loop yield no longer
				// fires for this list.
				if(i>lastI+30){// Zo wait every small amount of vertexes to give a descent frame rate
					lastI = i; //saving that point
					yield return new WaitForEndOfFrame();// a descent framerate
				}
			}
			 currentMesh.vertices = tempVerts;	// update the current vertexes
			 currentMesh.normals = tempNormals; // same for normals
			progress ++;					// next step of the progression
			yield return new WaitForEndOfFrame(); 
		}//on the next loop, the new vertex position inside tempverts will be used as starting point to compute the new deltaposition vertex
		
    }
   
	
	/// <summary>
	/// Pressing the Repair button again mid-morph stops the running repair and starts over from the
	/// current mesh.
	/// </summary>
	public virtual void  OnGUI (){
	
		if (GUI.Button(new Rect(850,310,100,18), "Repair")) {
			StopAllCoroutines();
			StartCoroutine(setMesh());

		}
	}
}
