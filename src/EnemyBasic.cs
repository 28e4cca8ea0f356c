/*
 * Holds an enemy's inspector references and a speed defaulting to 5; it defines no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class EnemyBasic : MonoBehaviour
{
    public GameObject player;
    public float speed = 5;
    public Animator animator;
    public SpriteRenderer spriteRenderer;
    public AudioSource snd;
    public GameObject realTracker;
}
