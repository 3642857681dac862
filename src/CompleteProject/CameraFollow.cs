/*
 * Rotates this object every frame to look at the target's position, without moving it.
 */
using UnityEngine;
namespace CompleteProject
{
    public class CameraFollow : MonoBehaviour
    {
        public Transform target;

        void Start()
        {
           
        }


        void Update()
        {
            transform.LookAt(target.transform.position);
        }
    }
}
