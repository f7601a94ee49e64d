// Replacement for the Invector third-person controller's parts that the scripts read: health and
// stamina values, the companion's health, the AI motor's state and the camera lock. No movement,
// animation or combat runs; a hit or a fight changes these values through the host.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
        public float currentHealth = 100, maxHealth = 100, currentStamina = 100, maxStamina = 100;

        /// <summary>Takes that much health away, as an enemy bullet's hit does.</summary>
        public void Change_Health(int value) => currentHealth -= value;
    }
}

namespace Invector
{
    public class v_AICompanion : MonoBehaviour
    {
        public float currentHealth = 100, maxHealth = 100;
    }

    public class v_AIMotor : MonoBehaviour
    {
        public enum AIStates { Idle, Chase }
        public AIStates currentState;
        public float currentHealth = 100;
        bool counted;

        // A fought enemy counts once for the level when its health runs out.
        void Update()
        {
            if (currentHealth > 0 || counted) return;
            counted = true;
            GameManager.Instance.count_enemy++;
        }
    }
}

public class vThirdPersonCamera : MonoBehaviour
{
    public bool lockCamera;
}
