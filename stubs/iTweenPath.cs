// Stand-in for the iTween path asset: a named list of points; GetPath(name) returns them.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour {
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
	static List<iTweenPath> paths = new List<iTweenPath>();

	void Awake() { paths.Add(this); }

	public static Vector3[] GetPath(string requestedName) {
		iTweenPath path = paths.FindLast(p => p && p.pathName == requestedName);
		return path ? path.nodes.ToArray() : null;
	}
}
