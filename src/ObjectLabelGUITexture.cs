/*
 * Keeps a GUITexture label placed over a target in viewport coordinates and shows it only when the
 * camera is within distance of an active target. Start resolves the target, which defaults to this
 * object, and the camera, then sets isStarted. OnEnable can run before Start, so it repositions
 * only after the camera is known. Update repeats the placement every frame and then decides
 * visibility.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class ObjectLabelGUITexture : MonoBehaviour {
	
	public Transform target;
	
	public bool useYdistance;
		
	public Vector3 offset = Vector3.up;
		
	public bool clampToScreen;
		
	/// <summary>
	/// Viewport margin kept on each side when clamping; 0.05 keeps x and y between 0.05 and 0.95.
	/// </summary>
	public float clampBorderSize = 0.05f;
		
	public bool useMainCamera = true;
		
	public Camera cameraToUse;
	
	// The distance the player has to near the object in order to show
	// the label
	public float distance = 12f;	
		
	private Camera cam;
	private Transform thisTransform;
	private Transform camTransform;
	private bool isStarted;
	
	void Start () 
	{
		if(target == null)
		{
			target = gameObject.transform;
		}
		thisTransform = transform;
		if(useMainCamera)
		{
			cam = Camera.main;
		}
		else
		{
			cam = cameraToUse;
		}
		camTransform = cam.transform;
		isStarted = true;
	}
	
	void OnEnable () 
	{
		if(isStarted)
		{
		    if(clampToScreen)
		    {
		        Vector3 relativePosition = camTransform.InverseTransformPoint(target.position);
		        // Forces the point at least 1 unit in front of the camera, so a target behind it
		        // still projects to a usable viewport point.
		        relativePosition.z =  Mathf.Max(relativePosition.z, 1.0f); 
		        thisTransform.position = cam.WorldToViewportPoint(camTransform.TransformPoint(relativePosition + offset));
		        thisTransform.position = new Vector3(Mathf.Clamp(thisTransform.position.x, clampBorderSize, 1.0f - clampBorderSize) , Mathf.Clamp(thisTransform.position.y, clampBorderSize, 1.0f - clampBorderSize) , thisTransform.position.z);
		    }
		    else
		    {
		        thisTransform.position = cam.WorldToViewportPoint(target.position + offset);
		    }
		}
	}
	
	void Update ()
	{	
	    if(clampToScreen)
	    {
	        Vector3 relativePosition = camTransform.InverseTransformPoint(target.position);
	        relativePosition.z =  Mathf.Max(relativePosition.z, 1.0f); 
	        thisTransform.position = cam.WorldToViewportPoint(camTransform.TransformPoint(relativePosition + offset));
	        thisTransform.position = new Vector3(Mathf.Clamp(thisTransform.position.x, clampBorderSize, 1.0f - clampBorderSize) , Mathf.Clamp(thisTransform.position.y, clampBorderSize, 1.0f - clampBorderSize) , thisTransform.position.z);
	    }
	    else
	    {
	        thisTransform.position = cam.WorldToViewportPoint(target.position + offset);
	    }
        
        // Hidden by default each frame; only the checks below turn it back on.
        gameObject.GetComponent<GUITexture>().enabled = false;
        
        if (target.gameObject.activeInHierarchy &&
            Vector3.Distance (camTransform.gameObject.transform.position,target.gameObject.transform.position)<distance)
        {
			if(useYdistance)
			{
	            Vector3 pos = camTransform.gameObject.transform.position;
	            // With useYdistance, the camera must also be within 2 units vertically; for
	            // example, camera y 5 and target y 6.5 gives 1.5, so the label shows.
	            float dist = Mathf.Abs(pos.y - target.transform.position.y);
	            if(dist < 2f)
	            {
	                gameObject.GetComponent<GUITexture>().enabled = true;
	            }
			}
			else
			{
				gameObject.GetComponent<GUITexture>().enabled = true;
			}
        }
	}
	
}
