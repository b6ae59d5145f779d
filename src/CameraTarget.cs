/*
 * Turns this object every frame, in edit mode too, to face the target.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraTarget : MonoBehaviour 
{
	public Transform m_TargetOffset;

	private void LateUpdate () 
	{
        transform.LookAt(m_TargetOffset);
	}
}
