/*
 * While a 2D trigger overlaps this object, triggerObject holds the overlapping object. Each public
 * checkAlpha method acts only if that object carries its matching lowercase tag: it plays this
 * object's AudioSource, adds 4 to englishClassScore, enlarges the letter to 1.15 and swaps its
 * tk2dSprite to the pressed sprite. Start resets the score to zero.
 */
using UnityEngine;

public class checkAlphabets : MonoBehaviour
{
    GameObject triggerObject;

    void Start()
    {
        GameManager.Instance.englishClassScore = 0;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // Refreshed on every stay callback, so with several overlapping letters it holds whichever
        // reported last.
        triggerObject = other.gameObject;
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Any exit clears it, even if another letter still overlaps, until that letter's next stay
        // callback.
        triggerObject = null;
    }

    public void checkAlphaA()
    {
        if (triggerObject != null && triggerObject.tag == "a")
        {
            this.gameObject.GetComponent<AudioSource>().Play();

            // No flag is kept, so each call while the letter still overlaps adds another 4.
            GameManager.Instance.englishClassScore = GameManager.Instance.englishClassScore + 4;

            triggerObject.transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);

            triggerObject.GetComponent<tk2dSprite>().SetSprite(triggerObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("A Press"));
        }
    }

    public void checkAlphaB()
    {
        if (triggerObject != null && triggerObject.tag == "b")
        {
            this.gameObject.GetComponent<AudioSource>().Play();

            GameManager.Instance.englishClassScore = GameManager.Instance.englishClassScore + 4;

            triggerObject.transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);

            triggerObject.GetComponent<tk2dSprite>().SetSprite(triggerObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("B Press"));
        }
    }

    public void checkAlphaC()
    {
        if (triggerObject != null && triggerObject.tag == "c")
        {
            this.gameObject.GetComponent<AudioSource>().Play();

            GameManager.Instance.englishClassScore = GameManager.Instance.englishClassScore + 4;

            triggerObject.transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);

            triggerObject.GetComponent<tk2dSprite>().SetSprite(triggerObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("C Press"));
        }
    }

    public void checkAlphaD()
    {
        if (triggerObject != null && triggerObject.tag == "d")
        {
            this.gameObject.GetComponent<AudioSource>().Play();

            GameManager.Instance.englishClassScore = GameManager.Instance.englishClassScore + 4;

            triggerObject.transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);

            triggerObject.GetComponent<tk2dSprite>().SetSprite(triggerObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("D Press"));
        }
    }
}
