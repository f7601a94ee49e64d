/*
 * Holds game-wide flags and counters in one lazily created object that any script reaches through
 * Instance, so all callers read and change the same values. It is a plain class, not a
 * MonoBehaviour, so it is not attached to any scene object. The private constructor leaves
 * Instance as the only way to get it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameManager 
{
    private static GameManager instance;
    public bool tag = false;
    public bool gameover;
    public bool timeover;
    public bool win;
    public bool FadeProcess = false;
    public bool b_ExitDialogEnable = false;
    public bool first_time = false;
    public bool hitAllCheckPoints;
    public int checkpointsCollected;
    public int count_enemy;
    public bool onetime = true;
    public int trainingCounter = 0;
    public int englishClassScore = 0;
    public int firstMatch = 0;
    public int secondMatch = 0;
    public int innocentPeople = 0;
    public int fingBoxCount = 0;
    public bool mobileControls = false;
    public bool animForOnce = false;
    public bool isHomewrokCollect = false;
    public bool openSecond = false;
    public bool isBoxOpen = false;
    public GameObject firstBox;
    private GameManager()
    {

    }
    public static GameManager Instance
    {
        get
        {
            // The object is built on first access, and every later access returns that same one.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
