/*
 * Every frame, sets the fill of this object's UI Image to the player's currentStamina divided by
 * maxStamina. For example, 30 of 120 gives a fill of 0.25.
 */
using UnityEngine;

public class staminaController : MonoBehaviour {

    public GameObject Player;
    protected Invector.CharacterController.vThirdPersonController m_Player_stamina;
    bool once;
    void Start () {
        m_Player_stamina = Player.GetComponent<Invector.CharacterController.vThirdPersonController>();
    }
    void Update () {
        transform.GetComponent<UnityEngine.UI.Image>().fillAmount = m_Player_stamina.currentStamina / m_Player_stamina.maxStamina;

    }
}
