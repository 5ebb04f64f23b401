/*
 * Handles the player's trigger contacts. Staying in a CarCube zone shows the car button, and
 * leaving any trigger hides it. Water sets the water flag and sets win two seconds later. A
 * checkpoint turns off its map marker, activates the next ring for the current level, then hides
 * itself. The finish line hides itself and sets win.
 */
using UnityEngine;
using System.Collections;

public class Person : MonoBehaviour
{
    public Animator anim;
    public GameManager GM;
    int i, count;
    /// <summary>
    /// Holds the checkpoint just entered so RingDelay can hide it after its wait.
    /// </summary>
    GameObject RemoveRing;
    void Start()
    {
        anim = GetComponent<Animator>();
    }
    void Update()
    {

    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("CarCube"))
        {
            GM.CarButton.SetActive(true);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Water"))
        {
            GM.waterSuccess = true;
            StartCoroutine(CameraTranslate());
        }


        if (other.gameObject.CompareTag("CheckPoint"))
        {
            RemoveRing = other.gameObject;
            RemoveRing.GetComponent<MapMarker>().isActive = false;
            // Only levels 1, 2 and 7 advance rings, using the shared Player.countChecks as the
            // index. Example: at count 0 with three rings, ringL1[0] turns on and the count
            // becomes 1. At the array's length, no ring turns on.
            if (GM.Level == 1)
            {
                if (Player.countChecks < GM.ringL1.Length)
                {
                    GM.ringL1[Player.countChecks].SetActive(true);
                    Player.countChecks++;
                }
            }
            else if (GM.Level == 2)
            {
                if (Player.countChecks < GM.ringL2.Length)
                {
                    GM.ringL2[Player.countChecks].SetActive(true);
                    Player.countChecks++;
                }

            }
            else if (GM.Level == 7)
            {
                if (Player.countChecks < GM.ringL7.Length)
                {
                    GM.ringL7[Player.countChecks].SetActive(true);
                    Player.countChecks++;
                }
            }
            StartCoroutine(RingDelay());
        }
        if (other.gameObject.CompareTag("finishLine"))
        {
            other.gameObject.SetActive(false);
            GM.win = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        GM.CarButton.SetActive(false);
    }
    IEnumerator RingDelay()
    {
        yield return new WaitForSeconds(0.001f);
        RemoveRing.SetActive(false);
    }
    IEnumerator CameraTranslate()
    {
        yield return new WaitForSeconds(2f);
        GM.win = true;
    }
}
