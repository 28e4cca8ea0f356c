/*
 * Picks an ending from KO counts. GetInfo stores the counts, works out the stealth share of
 * totalEnemies and activates one ending object through an ordered chain of checks. play_Sound and
 * activateCutscene only play the audio source.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class playSound : MonoBehaviour
{
    public AudioSource aud;
    public GameObject endStealth;
    public GameObject endBother;
    public GameObject endKing;
    public GameObject endNeutral;
    public int totalEnemies = 16; //47 is total enemies in game; 44 is total accounting for king; 16 is all enemies in fastest path
    public GameObject realTracker;

    public int enemyKO;
    public int stealthKO;


    public void play_Sound() 
    {
        aud.Play();
    }

    public void GetInfo(int sKO, int eKO)
    {
        enemyKO = eKO;
        stealthKO = sKO;

        // With totalEnemies at 16, 15 stealth KOs give 0.9375, which reaches endStealth. The 0.95
        // check needs more than 15.2, so 16 takes the first branch instead. Two KOs give 0.125,
        // which reaches endStealth, and one gives 0.0625, which reaches endNeutral.
        float ratioStealth = (float) stealthKO / totalEnemies;

        Debug.Log("Enemies KO'd: " + enemyKO + ", Stealth KOs: " + stealthKO);
        
        if (stealthKO == totalEnemies) 
        {
            activateCutscene();
        }
        else if (enemyKO >= 1)
        {
            endBother.SetActive(true);
        }
        else if (ratioStealth >= 0.95f)
        {
            aud.Play();
            endKing.SetActive(true);
        }
        else if (ratioStealth >= 0.10f)
        {
            endStealth.SetActive(true);
        }
        else
        {
            endNeutral.SetActive(true);
        }        
    }

    public void activateCutscene() 
    {
        aud.Play();
    }

}
