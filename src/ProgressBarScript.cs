/*
 * Exposes the linked Image's fillAmount as BarValue, so the value lives on the Image and bar must
 * be assigned before use.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarScript : MonoBehaviour
{
    public Image bar;

    public float BarValue
    {
        get { return bar.fillAmount; }
        set { bar.fillAmount = value; }
    }
}
