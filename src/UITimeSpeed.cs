/*
 * Maps the slider's vertical offset from its starting position to Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITimeSpeed : MonoBehaviour
{
    public GameObject TimeSpeedSlider;
    public Text timeSpeedText;
    public float debugValue;

    float zeroPosition;

    void Start()
    {
        if (TimeSpeedSlider != null)
        {
            zeroPosition = TimeSpeedSlider.GetComponent<RectTransform>().anchoredPosition.y;
        }
    }

    public void UpdatePosition()
    {
        float y = TimeSpeedSlider.GetComponent<RectTransform>().anchoredPosition.y - zeroPosition;
        debugValue = y / 220.0f;

        // Each 220 units of offset add 2 to the speed, which is cut to one decimal and clamped to
        // 1..3; an offset of 110 gives 2.0.
        float timeSpeed = (y / 220.0f) * 2 + 1;
        timeSpeed = ((int)(timeSpeed * 10)) / 10.0f;
        timeSpeed = Mathf.Clamp(timeSpeed, 1, 3);
        Time.timeScale = timeSpeed;

        if(timeSpeedText != null)
        {
            timeSpeedText.text = "TIMESPEED " + timeSpeed;
        }
    }
}
