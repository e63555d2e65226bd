/*
 * Shows the Sun sprite at the given index on the child Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIisImageSun : MonoBehaviour {
    public Sprite[] Sun;

    public void SetSprite(int value)
    {
        GetComponentInChildren<Image>().sprite = Sun[value];
    }

}
