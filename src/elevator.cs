/*
 * Declares an elevator component with no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class elevator : MonoBehaviour
{
}
