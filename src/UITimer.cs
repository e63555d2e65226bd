/*
 * Adds scaled frame time to Common.GameTime and shows it as minutes and seconds every fifth frame,
 * for example 125.7 seconds as "02 : 05".
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class UITimer : MonoBehaviour
{
   
    /// <summary>
    /// Static, so the frame count is shared by all instances.
    /// </summary>
    static int UpdateCounter = 0;

    // Use this for initialization
    void Start()
    {
        Common.GameTime = 0;

     
    }
	
    // Update is called once per frame
    void Update()
    {
        UpdateCounter++;

        Common.GameTime = Common.GameTime + Time.deltaTime;

        if (UpdateCounter < 5) return;
        UpdateCounter = 0;

        int minutes = (int)( Common.GameTime / 60);
        int seconds = (int)(Common.GameTime % 60);
        GetComponentInChildren<Text>().text = String.Format("{0:00} : {1:00}",minutes,seconds);
    }
}
