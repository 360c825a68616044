/*
 * Runs a timed pickup stop. While a collider tagged TukTuk stays in the trigger, the Parking image
 * fills over time. Once it is full, the stop sound plays, the vehicle's rigidbody is deactivated
 * through GameManager, the camera is hidden, the tourists walk and this trigger shuts off. Six
 * seconds later ResumeCar re-enables the vehicle, points the shared direction target at nextTarget
 * and swaps the pickup dot for the destination marker. The once flag limits this to a single
 * pickup per instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PicUpScript2 : MonoBehaviour
{
    public GameObject MainCamera;
    public GameObject Parking;
    public float speed;
    bool once;
    public  bool isMove;
    public GameManager GameManagerHandler;
    public List<GameObject> Tourists;
    public GameObject checkInScriptHandler;
    public GameObject destination;
    public GameObject pickupDot;
    public GameObject nextTarget;
    public AudioSource StopSound;
  

    // Start is called before the first frame update
    void Start()
    {
       
    }

    private void OnTriggerStay(Collider other)
    {
        
        if (other.gameObject.tag.Equals("TukTuk"))
        {      
            // The exact comparison with 1 works because Image clamps fillAmount to 0..1. For
            // example, a speed of 0.5 fills the bar after about two seconds in the trigger.
            if (Parking.GetComponent<Image>().fillAmount ==1 && (!once))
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


            // After the pickup, every later stay frame resets the fill that the else branch above
            // just added and keeps the bar hidden.
            if(!once)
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

    private void OnTriggerExit(Collider other)
    {

        if (other.gameObject.tag.Equals("TukTuk"))
        {
            Parking.GetComponent<Image>().fillAmount = 0;
            Parking.SetActive(false);
        }

    }

    public void ResumeCar()
    {

        GameManagerHandler.newJeep.transform.GetChild(7).gameObject.SetActive(false);
        GameManagerHandler.newJeep.transform.GetChild(10).gameObject.SetActive(true);
        GameManagerHandler.newJeep.transform.GetChild(11).gameObject.SetActive(true);
        MainCamera.SetActive(true);
       
        GameManagerHandler.changeTargetDirection.targetParent = nextTarget;
        
        GameManagerHandler.changeTargetDirection.target.target = nextTarget.transform.GetChild(0);
     
        GameManagerHandler.RbActive();
        activeDestination();
    }

    public void activeDestination()
    {
        destination.SetActive(true);
        pickupDot.SetActive(false);
    }

    void PickUpCop()
    {
        StopSound.Play();
        GameManagerHandler.newJeep.transform.GetChild(7).gameObject.SetActive(true);
        GameManagerHandler.RbDeactive();
        isMove = true;
        MainCamera.SetActive(false);
        // Disabling this box collider stops further trigger callbacks from it, so the stay logic
        // cannot run again while the car is stopped.
        GetComponent<BoxCollider>().enabled = false;

        foreach (GameObject oneTourist in Tourists)
        {
           

            oneTourist.GetComponent<Animation>().Play("Walk");
            
        }


        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
 
        }

        // ResumeCar is invoked by name, so renaming it silently breaks the resume. The 6 seconds
        // is how long the stop lasts.
        Invoke("ResumeCar",6f);

    }



}
