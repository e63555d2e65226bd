/*
 * An empty component whose blank Start adds no behaviour.
 */
using UnityEngine;

public class SunSparkle : MonoBehaviour
{
    void Start()
    {
    }
}
