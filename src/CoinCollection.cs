/*
 * Adds a fixed coin reward to the total saved in player prefs when something enters this trigger,
 * shows it, plays a sound and hides the coin.
 */
using UnityEngine.UI;
using UnityEngine;

public class CoinCollection : MonoBehaviour
{
    public Text CoinsText;
    int totalCoins;

    public int CoinsToBeAwarded;
    public AudioSource CoinCollectSound;
    // Use this for initialization
    void Start()
    {
        totalCoins = PlayerPrefs.GetInt("Coins", 100);
        CoinsText.text = totalCoins.ToString();
    }

    void OnTriggerEnter(Collider other)
    {
        // Reread so changes other code saved are kept; 100 if none saved yet.
        totalCoins = PlayerPrefs.GetInt("Coins", 100);
        totalCoins += CoinsToBeAwarded;
        CoinsText.text = totalCoins.ToString();
        PlayerPrefs.SetInt("Coins", totalCoins);
        CoinCollectSound.Play();
        gameObject.SetActive(false);
    }
}
