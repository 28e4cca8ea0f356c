/*
 * Holds player, sound and tracker references; defines no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnemySit : MonoBehaviour
{
    public GameObject player;
    public AudioSource snd;
    public GameObject realTracker;
}
