/*
 * Moves a shared stop-point object through a list of positions and activates enemies as
 * GameManager.Instance.count_enemy rises. Start resets the counter and sets up the first stop and
 * enemy. Update then checks the counter every frame against thresholds chosen by lvl.
 */
using Invector;
using UnityEngine;

public class waypointHandler : MonoBehaviour
{
    /// <summary>
    /// Chooses which set of counter thresholds Update follows.
    /// </summary>
    public enum LevelType
    {
        level4,
        level10,
    };

    public LevelType lvl;
    public GameObject[] positions;
    public GameObject[] enemies;
    public GameObject stopPoint;
    /// <summary>
    /// These flags make each step run only once, even though the counter keeps the same value over
    /// many frames.
    /// </summary>
    bool firstTime;
    bool secondTime;
    bool thirdTime;
    void Start()
    {
        // Resetting the shared counter makes the thresholds in Update count from zero for this
        // scene.
        GameManager.Instance.count_enemy = 0;
        firstTime = secondTime = thirdTime = false;
        stopPoint.transform.localPosition = positions[0].transform.localPosition;
        enemies[0].SetActive(true);
    }

    void Update()
    {
        if (lvl == LevelType.level4)
        {
            // level4 steps at counter values 1, 2 and 3. Only the exact value triggers a step, so
            // if the counter jumps from 1 to 3, the second step never runs.
            if (GameManager.Instance.count_enemy == 1 && !firstTime)
            {
                firstTime = true;
                stopPoint.transform.localPosition = positions[1].transform.localPosition;
                enemies[1].SetActive(true);
                enemies[1].GetComponent<v_AIMotor>().currentState = v_AIMotor.AIStates.Chase;
            }
            else if (GameManager.Instance.count_enemy == 2 && !secondTime)
            {
                secondTime = true;
                stopPoint.transform.localPosition = positions[2].transform.localPosition;
                enemies[2].SetActive(true);
                enemies[2].GetComponent<v_AIMotor>().currentState = v_AIMotor.AIStates.Chase;
            }
            else if (GameManager.Instance.count_enemy == 3 && !thirdTime)
            {
                thirdTime = true;
                stopPoint.transform.localPosition = positions[3].transform.localPosition;
                enemies[3].SetActive(true);
            }
        }
        else if (lvl == LevelType.level10)
        {
            // level10 steps at 2, 3 and 4. Only the last step activates an enemy, enemies[4], so
            // the array needs at least five entries.
            if (GameManager.Instance.count_enemy == 2 && !firstTime)
            {
                firstTime = true;
                stopPoint.transform.localPosition = positions[1].transform.localPosition;
            }
            else if (GameManager.Instance.count_enemy == 3 && !secondTime)
            {
                secondTime = true;
                stopPoint.transform.localPosition = positions[2].transform.localPosition;
            }
            else if (GameManager.Instance.count_enemy == 4 && !thirdTime)
            {
                thirdTime = true;
                stopPoint.transform.localPosition = positions[3].transform.localPosition;
                enemies[4].SetActive(true);
            }
        }
    }
}
