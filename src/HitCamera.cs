using UnityEngine;

/// <summary>
/// Marks the camera that shakes when the player is hit; the shake itself is the camera target's
/// "hitcamera" trigger, set by PlayerHealt.
/// </summary>
public class HitCamera : MonoBehaviour
{
}
