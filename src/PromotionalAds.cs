/*
 * Cycles four promotional banners and opens a store listing when a banner is pressed. Each banner
 * shows for about four seconds, followed by a one-second gap where all are hidden. The coroutine
 * started in Start ticks once per second and keeps running while timeInSec stays non-negative.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PromotionalAds : MonoBehaviour
{
    public GameObject[] ads;
    public bool IsMove;
    public int timeInSec;
    private void Start()
    {
        StartCoroutine(adsTransitions());
    }
    IEnumerator adsTransitions()
    {
        while (timeInSec >= 0)
        {
            // The counter is raised before the checks, so from 0 the ticks 1 to 4 show ads[0], 5
            // to 8 show ads[1], 9 to 12 show ads[2] and 13 to 16 show ads[3]. Tick 17 hides all of
            // them and resets the counter to 0, so the >= 16 branch is reached only at 17. A
            // negative start value skips the loop entirely, and ads needs at least four entries.
            timeInSec++;
            if(timeInSec <= 4)
            {
                ads[0].SetActive(true);
                ads[1].SetActive(false);
                ads[2].SetActive(false);
                ads[3].SetActive(false);
            }
            else if (timeInSec > 4 && timeInSec <= 8)
            {
                ads[0].SetActive(false);
                ads[1].SetActive(true);
                ads[2].SetActive(false);
                ads[3].SetActive(false);
            }
            else if (timeInSec > 8 && timeInSec <= 12)
            {
                ads[0].SetActive(false);
                ads[1].SetActive(false);
                ads[2].SetActive(true);
                ads[3].SetActive(false);
            }
            else if (timeInSec > 12 && timeInSec <=16)
            {
                ads[0].SetActive(false);
                ads[1].SetActive(false);
                ads[2].SetActive(false);
                ads[3].SetActive(true);
            }
            else if (timeInSec >= 16)
            {
                ads[0].SetActive(false);
                ads[1].SetActive(false);
                ads[2].SetActive(false);
                ads[3].SetActive(false);
                timeInSec = 0;
            }
            yield return new WaitForSeconds(1);
        }
        
    }
    /// <summary>
    /// Indexes 1 to 4 each open a different store listing; any other index does nothing.
    /// </summary>
    public void Ads(int index)
    {
        if(index == 1)
        {
            Application.OpenURL("market://details?id=com.examplestudio.Zombie2");
        }
       else if (index == 2)
        {
            Application.OpenURL("market://details?id=com.qualador.SolarSystem3DNew");
        }
      else if (index == 3)
        {
            Application.OpenURL("market://details?id=com.qualador.SpeedBumps");
        }
        else if (index == 4)
        {
            Application.OpenURL("market://details?id=com.qualador.Human3DAnatomynew");
        }
    }
}
