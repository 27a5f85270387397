/*
 * Before each cull, swaps the camera's projection for an oblique one whose near plane is the
 * world-down-facing horizontal plane through plane's position, so geometry on one side of that
 * plane is clipped.
 */
using UnityEngine;

public class ObliqueNear : MonoBehaviour {
	
	public Transform plane;

    Matrix4x4 CalculateObliqueMatrix (Matrix4x4 projection, Vector4 clipPlane)
	{
        var corner = projection.inverse * new Vector4(
			Mathf.Sign(clipPlane.x),
    		Mathf.Sign(clipPlane.y),
    		1.0f,
    		1.0f
		);
    	// Scaling so that the plane's dot product with the far frustum corner is 2 keeps that
    	// corner on the new far plane.
    	var q = clipPlane * (2.0f / (Vector4.Dot (clipPlane, corner)));
    	// third row = clip plane - fourth row
		projection[2] = q.x - projection[3];
		projection[6] = q.y - projection[7];
		projection[10] = q.z - projection[11];
		projection[14] = q.w - projection[15];
		return projection;
	}

 	void OnPreCull () { 

		var cam = GetComponent<Camera>();
		var projection = cam.projectionMatrix;
		var worldToCameraMatrix = cam.worldToCameraMatrix;
		var pos = worldToCameraMatrix.MultiplyPoint (plane.position);
        var normal = worldToCameraMatrix.MultiplyVector (-Vector3.up);
        normal.Normalize();
        var clipPlane = (Vector4)normal;
        // Sets w so that the camera-space plane passes through pos.
        clipPlane.w = -Vector3.Dot(normal,pos);

 		GetComponent<Camera>().projectionMatrix = CalculateObliqueMatrix (projection, clipPlane);

 	}

}
