// Replacement for the Simple Waypoint System walker, written from its one caller: it walks forward
// at speed until Stop() is called.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed = 1;
        public bool moving = true;

        void Update()
        {
            if (moving) transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }

        public void Stop() => moving = false;
    }
}
