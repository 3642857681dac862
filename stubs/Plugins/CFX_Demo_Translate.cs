// Stand-in for the demo mover of a third-party particle effects asset: a script on an effect
// that CFX_AutoStopLoopedEffect disables; its own movement is not used by the game.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
}
