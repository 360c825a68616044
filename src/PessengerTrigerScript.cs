/*
 * Sets isPessenger once any collider tagged "Pessenger" enters this trigger; it starts false and
 * nothing here clears it.
 */
using UnityEngine;

public class PessengerTrigerScript : MonoBehaviour
{
    public bool isPessenger;
    void Start()
    {
        isPessenger = false;
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
       

        if (other.gameObject.tag.Equals("Pessenger"))
        {
            isPessenger = true;
            Debug.Log("isPessenger"+isPessenger);
        }
    }
}
