/*
 * Opens the first menu panel on start. On request it saves level number 1 and loads the gameplay
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour {

    public GameObject[] menuPanels;

    // Use this for initialization
	void Start () {
        menuPanels[0].SetActive(true);
	}
    
    public void loadGamePlayScene()
    {
        PlayerPrefs.SetInt("levelNo", 1);
        SceneManager.LoadScene("GamePlayScene");
    }
}
