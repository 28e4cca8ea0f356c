/*
 * Keeps an integer score and rewrites the linked TextMeshPro's text on every set, so textComponent
 * must be assigned first.
 */
using TMPro;
using UnityEngine;

public class LeftTextManager : MonoBehaviour
{
    public TextMeshPro textComponent;
    private int score;

    public int Score
    {
        get { return score; }
        set
        {
            score = value;
            textComponent.text = score.ToString();
        }
    }
}
