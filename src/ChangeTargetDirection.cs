using UnityEngine;

/// <summary>
/// Holds the current group of targets and the arrow that points the driver to the next one.
/// </summary>
public class ChangeTargetDirection : MonoBehaviour
{
	public GameObject targetParent;
	public ArrowScript target;
}
