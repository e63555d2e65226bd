/*
 * Destroys its whole GameObject on request; black-hole teardown calls it last.
 */
using UnityEngine;

public class SunDestroyer : MonoBehaviour
{
    public int LevelBuilderID = 0;

    public void DestroySun()
    {
        Destroy(gameObject);
    }
}
