/*
 * Passes the inspector-assigned targets object to the game manager as its target parent during
 * Awake, which Unity runs before any Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level5Script : MonoBehaviour {


    public GameManager GameManagerHandler;
    public GameObject targets;
    
    void Awake() {
        GameManagerHandler.targetParent = targets ;
    }

}
