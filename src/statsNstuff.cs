/*
 * Tracks health and KO counts during a level. TakeDamage lowers hp and pushes it to a progress
 * bar, and the update methods copy the counts into text counters. SaveScore writes the counts into
 * the doNotDestroy on realTracker so they outlast a scene load. GetInfo sets the counts directly.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class statsNstuff : MonoBehaviour
{
    public float hp = 1f;
    public int enemyKO;
    public int stealthKO; 
    public GameObject healthBar;
    public GameObject koCounter;
    public GameObject stealthKoCounter;
    public GameObject gameOverMenu;
    public GameObject restartButton;
    public GameObject realTracker;

    public void TakeDamage()
    {
        // Each hit removes 0.05, so from the starting 1 it takes about twenty hits to empty the
        // bar. The guard stops further drops once hp is no longer above 0.
        if (hp > 0) 
        {
            hp -= 0.05f;
            healthBar.GetComponent<ProgressBarScript>().BarValue = hp;
        }
        
    }

    public void updateKOs() 
    {
        // The null checks let a scene leave out either counter.
        if (koCounter != null) 
        {
            koCounter.GetComponent<LeftTextManager>().Score = enemyKO;
        }
    }

    public void updateStealthKOs()
    {
        if (stealthKoCounter != null)
        {
            stealthKoCounter.GetComponent<LeftTextManager>().Score = stealthKO;
        }
    }

    public void SaveScore()
    {
        // A failure, such as realTracker lacking doNotDestroy, is logged and not rethrown.
        try
        {
            realTracker.GetComponent<doNotDestroy>().stealthKO = stealthKO;
            realTracker.GetComponent<doNotDestroy>().enemyKO = enemyKO;
            Debug.Log("Enemies KO'd: " + enemyKO + ", Stealth KOs" + stealthKO + " were saved!");
        }

        catch (Exception)
        {
            Debug.Log("Stats were not saved for some reason! Check Code.");
        }
    }

    public void GetInfo(int sKO, int eKO) 
    {
        stealthKO = sKO;
        enemyKO = eKO;
    }

}
