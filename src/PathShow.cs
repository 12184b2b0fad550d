/*
 * In the editor, draws gizmo lines between consecutive child transforms; i > 1 skips the root and
 * its link to the first child.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
public Transform[] AllPaths;
public Color Cgizmoz;


	void OnDrawGizmos(){
		AllPaths = GetComponentsInChildren<Transform>();
		Gizmos.color = Cgizmoz;
		for (int i = 0; i < AllPaths.Length; i++) {
			
			if(i>1 && AllPaths[i]!= transform)
			{
				int n = i - 1;
				Gizmos.DrawLine(AllPaths[n].position, AllPaths[i].position);
				
			}
			
		}

	}
}
