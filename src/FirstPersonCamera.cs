using UnityEngine;

/// <summary>
/// Marks the game camera; the gun and bullets aim along its transform.
/// </summary>
public class FirstPersonCamera : MonoBehaviour
{
}
