/*
 * Sets Common flags for a single-player tutorial start, then loads the scene named Tutorial.
 */
using UnityEngine;


using UnityEngine.UI;
public class UITutorialSelector : MonoBehaviour
{
    public void StartTutorial()
    {
        Common.gameToStartSinglePlayer = true;
        Common.constellationToStart = Common.Constellation.TUTORIAL;
        Application.LoadLevel("Tutorial");
    }
}
