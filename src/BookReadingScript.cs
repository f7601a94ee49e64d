/*
 * Types the current level's objective from lineTxt into the "story_text" text mesh, one character
 * every 0.05 seconds after a 0.7 second delay. Start sets the counters and calls btnBook. btnBook
 * reads the level, stops any typing already running, clears the text and starts AutoType again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class BookReadingScript : MonoBehaviour
{
    int levelNum;
    int Counter, Count;

    private string[] lineTxt = {
		
		
		"Stop a Street Robbery.",
		"Save a Kid from Getting Hit By a Car.",
		"Rescue People from a Building on Fire."
	};

    void Start()
    {
        levelNum = 0;
        Count = 0;
        Counter = 1;
        btnBook();
    }
    public void btnBook()
    {
        // The stored level condition is one-based, so a stored 2 selects lineTxt[1].
        levelNum = PlayerPrefs.GetInt("levelConditions") - 1;
        // Stopping first keeps an earlier typing run from appending letters into the freshly
        // cleared text.
        StopAllCoroutines();
        GameObject.Find("story_text").GetComponent<tk2dTextMesh>().text = string.Empty;
        StartCoroutine(AutoType());
    }
    IEnumerator AutoType()
    {
        yield return new WaitForSeconds(0.7f);
        if (Counter == 1)
        {
            foreach (char letter in lineTxt[levelNum].ToCharArray())																						// used procedural text type
            {
                Count++;
                GameObject.Find("story_text").GetComponent<tk2dTextMesh>().text += letter;
                yield return new WaitForSeconds(0.05f);
            }
        }
    }											// custom coroutine end

}
