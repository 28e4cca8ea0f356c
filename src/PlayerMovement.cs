/*
 * Holds player settings and references, with moveSpeed defaulting to 5; it defines no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 5.0f;
    public Rigidbody2D Rb;
    public Animator animator;
    public GameObject hammer;
    public SpriteRenderer spriteRenderer;
    public Transform hammerTransform;
}
