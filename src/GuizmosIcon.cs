using UnityEngine;

/// <summary>
/// Draws a green flag icon at this object's position in the editor.
/// </summary>
public class GuizmosIcon : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnDrawGizmos()
	{
		Gizmos.DrawIcon (transform.position, "flag_green.png");
	}
}
