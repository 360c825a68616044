/*
 * Runs a pickup stop: while an object tagged "TukTuk" stays in this trigger, a parking bar fills,
 * and once it is full the vehicle is halted, the camera is hidden and the listed tourists start
 * walking. Update then watches the check-in object's PessengerTrigerScript, and when it reports a
 * passenger, ResumeCar restores the camera and vehicle, swaps the indicators and shows the
 * destination.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomPickUpScript : MonoBehaviour
{
    public GameObject MainCamera;
    public GameObject Parking;
    public float speed;
    /// <summary>
    /// Set on the first completed pickup so the parking bar never fills or appears again at this
    /// stop.
    /// </summary>
    bool once;
    public bool isMove;
    public GameManager GameManagerHandler;
    public List<GameObject> Tourists;
    public GameObject checkInScriptHandler;
    public GameObject destination;
    public GameObject pickupDot;
    public GameObject nextTarget;
    public GameObject currentIndicators, nextIndicators;
    public AudioSource StopSound;

    /// <summary>
    /// Keeps ResumeCar to a single call after the passenger arrives.
    /// </summary>
    bool isResumeCheck;

    void Start()
    {
    }
    void Update()
    {
        // Once the passengers walk and one reaches the check-in, they stop and the car drives on.
        if (isMove && !isResumeCheck && checkInScriptHandler.GetComponent<PessengerTrigerScript>().isPessenger)
        {
            isResumeCheck = true;
            isMove = false;
            ResumeCar();
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {
            // With speed 0.5, the bar needs about two seconds of continuous stay to reach 1.
            if (Parking.GetComponent<Image>().fillAmount == 1 && !once)
            {

                once = true;
                Parking.GetComponent<Image>().fillAmount = 0;
                Parking.SetActive(false);
                PickUpCop();
            }
            else
            {
                Parking.GetComponent<Image>().fillAmount += speed * Time.deltaTime;
            }
            // Once the pickup has fired, every later stay frame keeps the bar hidden and empty.
            if (!once)
            {
                Parking.SetActive(true);
            }
            else
            {
                Parking.GetComponent<Image>().fillAmount = 0;
                Parking.SetActive(false);
            }
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {
            // Leaving the zone early discards the progress, so the fill starts again from zero.
            Parking.GetComponent<Image>().fillAmount = 0;
            Parking.SetActive(false);
        }
    }
    public void ResumeCar()
    {
        currentIndicators.SetActive(false);
        nextIndicators.SetActive(true);
        // Child 7, switched on in PickUpCop, is switched off here.
        GameManagerHandler.newJeep.transform.GetChild(7).gameObject.SetActive(false);
        GameManagerHandler.newJeep.transform.GetChild(10).gameObject.SetActive(true);
        GameManagerHandler.newJeep.transform.GetChild(11).gameObject.SetActive(true);

        MainCamera.SetActive(true);
        GameManagerHandler.RbActive();
        activeDestination();
    }
    public void activeDestination()
    {
        destination.SetActive(true);

    }
    void PickUpCop()
    {
        StopSound.Play();
        GameManagerHandler.newJeep.transform.GetChild(7).gameObject.SetActive(true);
        GameManagerHandler.RbDeactive();
        isMove = true;
        MainCamera.SetActive(false);
        // Turns off this stop's own trigger, so the vehicle cannot start the pickup again.
        GetComponent<BoxCollider>().enabled = false;
        foreach (GameObject TouristsItems in Tourists)
        {
            if (TouristsItems.GetComponent<BoxCollider>())
            {
                TouristsItems.GetComponent<BoxCollider>().enabled = true;

            }
            if (TouristsItems.GetComponent<Animator>())
            {
                TouristsItems.GetComponent<Animator>().SetBool("Walking", true);
            }

        }

        for (int child = 0; child < transform.childCount; child++)
        {
            transform.GetChild(child).gameObject.SetActive(false);
        }

    }

}
