/*
 * Keeps its object, with the KO counts and a music source, alive across scene loads so counts
 * saved in one scene can be read in a later one. GiveInfo and GiveInfoFinale pass the stealth and
 * enemy KO counts to a playSound on a linked object, and the finale version also plays the normal
 * clip once.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class doNotDestroy : MonoBehaviour
{
    public int enemyKO;
    public int stealthKO;
    public AudioSource src;
    public AudioClip normal;
    public GameObject statsObj;
    public GameObject finaleObject;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void UpdateScoreReal(int newStealth, int newKOs) 
    {
        stealthKO = newStealth;
        enemyKO = newKOs;
    }
    public void GiveInfo()
    {
        // Any exception from the lookup or the call is logged and not rethrown.
        try
        {
            statsObj.GetComponent<playSound>().GetInfo(stealthKO, enemyKO);
        }
        catch (Exception e)
        {
            Debug.LogError("Error: " + e.Message);
        }
    }

    public void GiveInfoFinale()
    {
        try
        {
            src.PlayOneShot(normal);
            finaleObject.GetComponent<playSound>().GetInfo(stealthKO, enemyKO);
        }
        catch (Exception e)
        {
            Debug.LogError("Error: " + e.Message);
        }
    }

}
