/*
 * Handles one card of a memory-matching board. Each card carries this script, and the cards
 * coordinate only through shared GameManager fields: firstBox, firstMatch, secondMatch, openSecond
 * and isBoxOpen. A tap reveals sprite "P" plus the card number. The first reveal is remembered and
 * the second is compared with it. A match strips this script, the collider and the button from
 * both cards and raises fingBoxCount. A mismatch locks the board and turns both cards face down
 * after 0.4 seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class miniGame2 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Every card runs this Start, so the shared pair state is zero however the cards' Start
        // calls are ordered.
        GameManager.Instance.firstMatch = 0;
        GameManager.Instance.secondMatch = 0;
        GameManager.Instance.openSecond = false;
        GameManager.Instance.isBoxOpen = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Taps count only while isBoxOpen is true, and not on the card already face up. A firstMatch
    /// of 0 means no card is face up, so card numbers must not be 0.
    /// </summary>
    void checkPuzzle(int num)
    {
        if (GameManager.Instance.isBoxOpen && GameManager.Instance.firstBox != this.gameObject)
        {
            if (GameManager.Instance.firstMatch == 0)
            {
                GetComponent<tk2dSprite>().SetSprite(GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("P" + num));
                GameManager.Instance.firstBox = this.transform.gameObject;
                GameManager.Instance.firstMatch = num;
            }
            else
            {
                GameManager.Instance.openSecond = true;
                GetComponent<tk2dSprite>().SetSprite(GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("P" + num));
                GameManager.Instance.secondMatch = num;
            }

            // openSecond is set only in the else branch above, so this block runs only on the
            // second reveal of a pair.
            if (GameManager.Instance.openSecond) { 
                if (GameManager.Instance.firstMatch == GameManager.Instance.secondMatch)
                { 
                    GameManager.Instance.fingBoxCount +=1;
                    Destroy(GameManager.Instance.firstBox.GetComponent<miniGame2>());   
                    Destroy(GameManager.Instance.firstBox.GetComponent<BoxCollider>());
                    Destroy(GameManager.Instance.firstBox.GetComponent<tk2dButton>());

                    Destroy(this.gameObject.GetComponent<miniGame2>());   
                    Destroy(this.gameObject.GetComponent<BoxCollider>());
                    Destroy(this.gameObject.GetComponent<tk2dButton>());
                    GameManager.Instance.openSecond = false;
                    GameManager.Instance.firstMatch = 0;
                    GameManager.Instance.secondMatch = 0;
                    GameManager.Instance.firstBox = null;
                }
                else
                {
                    // Clearing isBoxOpen blocks taps on every card until setSprite restores it.
                    // firstBox is kept here so that setSprite can turn that card back.
                    GameManager.Instance.isBoxOpen = false;
                    GameManager.Instance.openSecond = false;
                    GameManager.Instance.firstMatch = 0;
                    GameManager.Instance.secondMatch = 0;
                    Invoke("setSprite", 0.4f);
                }
            }

            
        }
    }
    void setSprite()
    {
        // This runs on the second card of a mismatched pair, so the local GetComponent turns that
        // card back, and firstBox supplies the other card.
        GameManager.Instance.firstBox.GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.firstBox.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Unknown"));
        GetComponent<tk2dSprite>().SetSprite(GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Unknown"));
        GameManager.Instance.firstBox = null;
        GameManager.Instance.isBoxOpen = true;
    }
}
