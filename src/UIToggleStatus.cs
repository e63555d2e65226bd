/*
 * Swaps which of On and Off is active, using On's own active flag to decide the direction.
 */
using UnityEngine;

public class UIToggleStatus : MonoBehaviour
{
    public void Toggle()
    {
        if (On.activeSelf)
        {
            On.SetActive(false);
            Off.SetActive(true);
        }
        else
        {
            Off.SetActive(false);
            On.SetActive(true);
        }
    }

    public GameObject On;
    public GameObject Off;

    void Start()
    {
    }

    void Update()
    {
    }
}
