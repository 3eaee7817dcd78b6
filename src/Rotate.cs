/*
 * Spins the object about Y at 100 degrees per second from its starting rotation.
 */
using UnityEngine;

/// <summary>
/// 编辑器调试用旋转
/// </summary>

public class Rotate : MonoBehaviour
{
	Vector3 angle = Vector3.zero;

	void Start ()
	{
		angle = transform.eulerAngles;
	}

	void Update ()
	{
		angle.y += Time.deltaTime * 100f;
		transform.eulerAngles = angle;
	}

}
