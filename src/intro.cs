/*
 * Declares an intro component with no fields or behaviour.
 */
using UnityEngine;

public class intro : MonoBehaviour
{
}
