using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the parking image over the 5 seconds the bus must stay on the parking point.
/// </summary>
public class ImageController : MonoBehaviour {
    public static bool isparked;
    public static float countup;
    public Image image;

    void Awake()
    {
        isparked = false;
        countup = 0;
    }

    void Update()
    {
        if (isparked)
        {
            countup += Time.deltaTime;
        }
        image.fillAmount = countup / 5f;
    }
}
