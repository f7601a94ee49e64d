/*
 * Shows the player's health as this Image's fill ratio. The first time health reaches zero or
 * below, it empties the bar, calls ColorChangeToZero and schedules gameLose, which calls
 * LevelFail, three seconds later.
 */
using UnityEngine;


public class healthController : MonoBehaviour {
	
	public GameObject Player;
	
	protected Invector.CharacterController.vThirdPersonController m_Player_health;
	private bool once;
	void Start () {
		
        m_Player_health = Player.GetComponent<Invector.CharacterController.vThirdPersonController>();
	}
	
	// Update is called once per frame
	void Update () {
        if (m_Player_health.currentHealth >= 0)
        {
            // For example, 50 of 200 health gives a fill of 0.25.
            this.transform.GetComponent<UnityEngine.UI.Image>().fillAmount = m_Player_health.currentHealth / m_Player_health.maxHealth;
            
            if (m_Player_health.currentHealth <= 0 && once == false)
            {
                once = true;
                //means player died
                this.transform.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
                GamePlayScript.Static.ColorChangeToZero();

                Invoke("gameLose", 3f);

            }
        }
        else {
            // Negative health skips the ratio and goes down the same failure path; once keeps
            // gameLose to a single scheduled call.
            if (once == false) {
                once = true;
                this.transform.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
                GamePlayScript.Static.ColorChangeToZero();

                Invoke("gameLose", 3f);

            }        

        }
	}
	
	void gameLose()
    {
        GamePlayScript.Static.LevelFail();
    }
}
