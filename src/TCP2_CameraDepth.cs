/*
 * Adds or clears only the depth flag on the attached camera's depth texture mode whenever enabled
 * or edited in the Inspector, leaving other flags untouched.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class TCP2_CameraDepth : MonoBehaviour
{
	public bool RenderDepth = true;
	void OnEnable()
	{
		SetCameraDepth();
	}

	void OnValidate()
	{
		SetCameraDepth();
	}

	void SetCameraDepth()
	{
		Camera cam = GetComponent< Camera >();
		if (RenderDepth)
		{
			cam.depthTextureMode |= DepthTextureMode.Depth;
		}
		else
		{
			cam.depthTextureMode &= ~DepthTextureMode.Depth;
		}
	}

}
