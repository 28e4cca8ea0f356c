using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Trigger : MonoBehaviour
{

    public UnityEvent itsTheEvent; // if we want to call events in the trigger
    public UnityEvent delayEvent;
    public UnityEvent startEvent;
    public Animator animator;
    public GameObject teleportTarget;
    public GameObject player;
    public GameObject statsObj;

    void Start()
    {
        // Fires once when this component starts, before any trigger contact.
        startEvent.Invoke();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only the assigned player fires the event. Every other collider is ignored.
        if (other.gameObject == player)
        {
            itsTheEvent.Invoke();
        }
    }

    public void AnimateThing(string triggerName) //trigger anmations for objects
    {
        animator.SetTrigger(triggerName);
    }

    /// <summary>
    /// Each call starts its own coroutine, so overlapping calls each fire delayEvent.
    /// </summary>
    public void DelayThing(int delayTime) 
    {
       StartCoroutine(DelayEvent(delayTime));
    }

    IEnumerator DelayEvent(int delayTime) 
    {
        // delayTime is in whole seconds of scaled time, so nothing fires while pauseGame holds
        // timeScale at 0.
        yield return new WaitForSeconds(delayTime);
        delayEvent.Invoke();
    }

    public void teleport() //for the player to move location around the world
    {
        Debug.Log("Player has taken the elevator");
        player.transform.position = teleportTarget.transform.position;
    }
    public void changeScene(string sceneName) //change to a different scene
    {
        SceneManager.LoadScene(sceneName);
    }

    public void pauseGame() //stop game time
    {
        // This also freezes the dialog typing and the delayed events.
        Time.timeScale = 0f;
    }

    public void resumeGame() //let game time run again
    {
        Time.timeScale = 1f;
    }

    public void restartLevel() //restart the current level
    {
        // Reloads the scene by name. Objects kept with DontDestroyOnLoad keep their state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void flipSelf() //flip an object along the x axis
    {
        // Negating x mirrors the object, and a second call restores it.
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
    }

    public void changeMusic(AudioClip snd) //change the music for the finale sequence
    {
        // Uses the first doNotDestroy found, whose AudioSource persists across scene loads.
        AudioSource music = Object.FindObjectOfType<doNotDestroy>().src;
        music.clip = snd;
        music.Play();
    }
}
