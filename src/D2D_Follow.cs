using UnityEngine;

/// <summary>This component will make the current GameObject follow the specified target position.</summary>
[ExecuteInEditMode]
[AddComponentMenu("Destructible 2D/D2D Follow")]
public class D2D_Follow : MonoBehaviour
{
	/// <summary>If you want to position this relative to something</summary>
	public Transform Target;

	/// <summary>The position in world space.</summary>
	public Vector3 Offset;

	/// <summary>
	/// Runs in edit mode too; Offset is added in world space and does not rotate with Target.
	/// </summary>
	protected virtual void Update()
	{
		if (Target != null)
		{
			D2D_Helper.SetPosition(transform, Target.transform.position + Offset);
		}
	}
}
