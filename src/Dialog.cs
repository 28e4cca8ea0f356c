/*
 * Types each line of `lines` onto a TextMeshPro text one character at a time, pausing textSpeed
 * seconds per character. NextLine moves to the next line and restarts typing, or invokes
 * onDialogEnd after the last line.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class Dialog : MonoBehaviour
{
    public TextMeshPro textComponent;

    public UnityEvent onDialogEnd;

    public string[] lines;

    public float textSpeed;

    public int index;

    void Start()
    {
        textComponent.text = string.Empty;
        StartCoroutine(TypeLine());
    }

    public void NextLine()
    {
        if (index < lines.Length - 1)
        {
            // Stopping the running coroutine first keeps the old line from appending characters
            // after the text is cleared.
            StopAllCoroutines();
            index++;
            // Start is reused to clear the text and begin typing the new line.
            Start();
        }
        else
        {
            onDialogEnd.Invoke();
        }
    }

    IEnumerator TypeLine() 
    {
        foreach (char c in lines[index].ToCharArray()) 
        {
            textComponent.text += c;
            yield return new WaitForSeconds(textSpeed);
        }
    }
}
