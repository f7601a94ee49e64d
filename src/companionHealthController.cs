/*
 * Shows the companion's health as this Image's fill ratio. The first time health reaches zero or
 * below, it empties the bar, calls ColorChangeToZero and schedules gameLose, which calls
 * LevelFail, three seconds later.
 */
using UnityEngine;

public class companionHealthController : MonoBehaviour
{

    public GameObject companion;

    protected Invector.v_AICompanion m_Companion_health;
    private bool once;
    void Start()
    {

        m_Companion_health = companion.GetComponent<Invector.v_AICompanion>();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_Companion_health.currentHealth >= 0)
        {
            // For example, 30 of 120 health gives a fill of 0.25.
            this.transform.GetComponent<UnityEngine.UI.Image>().fillAmount = m_Companion_health.currentHealth / m_Companion_health.maxHealth;

            if (m_Companion_health.currentHealth <= 0 && once == false)
            {
                once = true;
                this.transform.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
                GamePlayScript.Static.ColorChangeToZero();

                Invoke("gameLose", 3f);

            }
        }
        else
        {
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
