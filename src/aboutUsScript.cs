/*
 * Runs the about-us dialogue. Its buttons open fixed external pages in the browser or store
 * through Application.OpenURL. The cross button hides the dialogue, and the about button shows it
 * again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class aboutUsScript : MonoBehaviour {
    public GameObject []otherDilogues;
    public GameObject aboutUsDialogue;
  
	// Use this for initialization
	void Start () {
        
	}

    /// <summary>
    /// Link buttons leave the dialogue open. Only crossButtonClicked hides it.
    /// </summary>
    public void facebookButtonClicked()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio");
    }
	public void twitterButtonClicked()
	{
		Application.OpenURL("https://twitter.com/examplestudio");
	}

    public void gPlusButtonClicked()
    {
        Application.OpenURL("https://plus.google.com/+ExampleStudioChannel/posts");
    }

    public void youtubeButtonClicked()
    {
        Application.OpenURL("https://www.youtube.com/user/examplestudio");
    }

    public void moreButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
    }

    /// <summary>
    /// Only this dialogue is hidden; no other panel is shown in its place.
    /// </summary>
    public void crossButtonClicked()
    {
        aboutUsDialogue.SetActive(false);
    }
    /// <summary>
    /// Each of the four game buttons opens a store listing for a different game.
    /// </summary>
    public void game1Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.supermarketcarparking&hl=en");
    }
    public void game2Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.army.cargo.truck.transport&hl=en");
    }
    public void game3Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.transportertruckcargodriver&hl=en");
    }
    public void game4Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.cargo.truck.extreme.hill.driving&hl=en");
    }
    /// <summary>
    /// The inner braces have no condition, so every call shows the dialogue.
    /// </summary>
    public void aboutUsButtonClicked()
    {
        
        {
            aboutUsDialogue.SetActive(true);
        }
    }
}
