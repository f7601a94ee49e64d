/*
 * Runs a cycle of enemy waves. Update counts down timeBetweenWaves and then starts the SpawnWave
 * coroutine for the current entry of waves. That coroutine instantiates the wave's enemies at
 * random spawn points and moves state from SPAWNING to WAITING. While WAITING, Update polls
 * EnemyIsAlive; once no object tagged Enemy is found, WaveCompleted returns to COUNTING, resets
 * the countdown and advances nextWave. After the last wave stopWave is set, so the countdown still
 * runs out but no further wave starts.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class WaveSpawner : MonoBehaviour
{
    /// <summary>
    /// One wave: each spawn picks a random prefab from enemy, count spawns in total, rate spawns
    /// per second.
    /// </summary>
    [System.Serializable]
    public class Wave
    {
        public Transform[] enemy;
        public int count;
        public float rate;
    }

    /// <summary>
    /// Set after the final wave so Update never starts another coroutine.
    /// </summary>
    private bool stopWave;

    private int rand;
    
    public Wave[] waves;
    private int nextWave;
    
    public Transform[] spawnPoints;
    public float timeBetweenWaves = 5f;
    private float waveCountdown;

    private float searchCountdown = 1f;

    public enum SpawnState { SPAWNING, WAITING, COUNTING }
    private SpawnState state = SpawnState.COUNTING;


    /// <summary>
    /// Index of the last spawn point used; genRandomPos compares against it to avoid picking the
    /// same point twice in a row.
    /// </summary>
    private int temp = 20;

    private void Start()
    {
        stopWave = false;

        if (spawnPoints.Length == 0)
        {
            Debug.LogError("No spawn points referenced.");
        }

        waveCountdown = timeBetweenWaves;
    }

    
    /// <summary>
    /// One-based number of the wave to come, e.g. index 0 reads as 1.
    /// </summary>
    public int NextWave
    {
        get
        {
            return nextWave + 1;
        }
    }


    public float WaveCountdown
    {
        get
        {
            return waveCountdown;
        }
    }

    public SpawnState State
    {
        get
        {
            return state;
        }
    }

    private void Update()
    {
        // With enemies alive Update returns early, so the countdown is frozen until the wave is
        // cleared.
        if (state == SpawnState.WAITING)
        {
            //Check if enemies are still alive
            if (!EnemyIsAlive())
            {
                WaveCompleted();
            }
            else
            {
                return;
            }
        }

        // The SPAWNING check keeps a second coroutine from starting while one is still running,
        // since the countdown stays at or below zero throughout.
        if (waveCountdown <= 0)
        {
            if (state != SpawnState.SPAWNING)
            {
                if (nextWave != waves.Length)
                {
                    //Start spawning wave
                    if (stopWave == false)
                    {
                        StartCoroutine(SpawnWave(waves[nextWave]));
                    }
                }
            }
        }
        else
        {
            waveCountdown -= Time.deltaTime;
        }

    }

    void WaveCompleted()
    {
        state = SpawnState.COUNTING;
        waveCountdown = timeBetweenWaves;

        // With 3 waves and nextWave 2, 3 > 2 holds, so spawning stops and the index wraps to 0.
        if (nextWave + 1 > waves.Length - 1)
        {
            stopWave = true;
            nextWave = 0;
        }
        else
        {
            nextWave++;
        }

    }

    /// <summary>
    /// Searches by tag only once per second; between searches it reports enemies alive, so a
    /// cleared wave is noticed up to a second late.
    /// </summary>
    bool EnemyIsAlive()
    {
        searchCountdown -= Time.deltaTime;
        if (searchCountdown <= 0)
        {
            searchCountdown = 1f;
            if (GameObject.FindGameObjectWithTag("Enemy") == null)
            {
                return false;
            }
        }
        return true;
    }

    IEnumerator SpawnWave(Wave _wave)
    {

        state = SpawnState.SPAWNING;
        for (int i = 0; i < _wave.count; i++)
        {
            SpawnEnemy(_wave.enemy);
            // The delay is 1/rate seconds, e.g. rate 2 spaces enemies 0.5 s apart.
            yield return new WaitForSeconds(1f / _wave.rate);
        }

        state = SpawnState.WAITING;
        
        yield break;
    }

    void SpawnEnemy(Transform[] _enemy)
    {
        int _sp = genRandomPos();

        Transform _sp1 = spawnPoints[_sp];

        Instantiate(_enemy[Random.Range(0, _enemy.Length)], _sp1.position, _sp1.rotation);
    }

    int genRandomPos()
    {
        rand = Random.Range(0, spawnPoints.Length);

        // On a repeat the recursive call overwrites the rand field, and that new value is what
        // gets returned; a single spawn point is allowed to repeat.
        if (temp == rand && spawnPoints.Length > 1)
        {
            genRandomPos();

        }
        else
        {
            temp = rand;
        }

        return rand;
    }


}
