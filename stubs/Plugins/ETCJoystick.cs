// Stand-in for the touch joystick of a third-party input asset: only the member that the game's
// scripts use. The follow offset places the camera that follows the joystick's player.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public Vector3 followOffset;
}
