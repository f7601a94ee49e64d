/*
 * Runs a timed spawning game: every 1.3 seconds a coroutine places a random prefab from alphabets
 * at the AlphaPos object and attaches alphabetsHandle to it, while Update shows the shared
 * englishClassScore. Once the score reaches 80, gameWin runs four seconds later, stops the spawner
 * and reports the win.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class miniGame1 : MonoBehaviour {

    public GameObject[] alphabets;

    private GameObject temp;
    public tk2dTextMesh currentPercentage;
    private bool once;

    // Use this for initialization
    void Start () {
        once = false;
        StartCoroutine(spawnAlphabets());
    }

    IEnumerator spawnAlphabets()
    {
        yield return new WaitForSeconds(1.3f);
        temp = Instantiate(alphabets[Random.Range(0, alphabets.Length)] , GameObject.Find("AlphaPos").transform.position , GameObject.Find("AlphaPos").transform.rotation) as GameObject;
        temp.AddComponent<alphabetsHandle>();
        // The coroutine restarts itself instead of looping, and StopAllCoroutines in gameWin ends
        // that chain.
        StartCoroutine(spawnAlphabets());

    }

    // Update is called once per frame
    void Update ()
    {
        currentPercentage.text = GameManager.Instance.englishClassScore+" %";
        if(GameManager.Instance.englishClassScore >= 80 && !once){
            once = true;
            // once keeps this Invoke from being queued again on every later frame while the score
            // stays at 80 or more.
            Invoke("gameWin" , 4);
        }
	}

    void gameWin()
    {
        StopAllCoroutines();
        GamePlayScript.Static.LevelWin();
        this.transform.gameObject.SetActive(false);
    }
}
