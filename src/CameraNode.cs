using UnityEngine;

/// <summary>
/// ExecuteInEditMode keeps the gizmo drawn in the editor without entering play mode.
/// </summary>
[ExecuteInEditMode()]
public class CameraNode : MonoBehaviour {
	public Texture tex;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmos()
	{
		// The icon is looked up by texture name, so tex must be assigned.
		Gizmos.DrawIcon (transform.position, tex.name);
	}
}
