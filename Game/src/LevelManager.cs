/*
 * Runs a level for the marble: hides objects for a while, restarts the level, counts the coins
 * collected and lets the marble finish once every coin of the level is taken.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    int coins;

    int collected;

    void Start()
    {
        coins = GameObject.FindGameObjectsWithTag("Coin").Length;
    }

    public IEnumerator DisableObject(GameObject target, float waitTime)
    {
        target.SetActive(false);
        yield return new WaitForSeconds(waitTime);
        target.SetActive(true);
    }

    public IEnumerator Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        yield break;
    }

    public void CoinCollected()
    {
        collected++;
    }

    public bool CanFinish()
    {
        return collected >= coins;
    }

    public void Finished()
    {
        SceneManager.LoadScene(0);
    }
}
