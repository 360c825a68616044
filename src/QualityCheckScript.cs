/*
 * Picks a quality level at startup from the reported graphics memory: under 1000 MB selects level
 * 1, and anything else selects level 5. It can first show device stats in a UI text, and it logs
 * them afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QualityCheckScript : MonoBehaviour
{
    public bool showDeviceStats;


  
    public Text GraphicsInfo;
    void Start()
    {
        if (showDeviceStats)
        {
            GraphicsInfo.text = "Ram Size " + SystemInfo.systemMemorySize + "\ngraphics memory size " + SystemInfo.graphicsMemorySize + " \ngraphics ID " + SystemInfo.graphicsDeviceID +
                                " \ngraphics name " + SystemInfo.graphicsDeviceName +
                                " \ngraphics vendor " + SystemInfo.graphicsDeviceVendor +
                                " \ngraphics version " + SystemInfo.graphicsDeviceVersion;
        }

        // graphicsMemorySize is in megabytes, so a device reporting 512 gets level 1 and one
        // reporting 2048 gets level 5.
        if (SystemInfo.graphicsMemorySize < 1000)
        {
            SetLowQuality();
        }

        else
        {
            SetHighQuality();
        }




        Debug.Log("graphics memory size " + SystemInfo.graphicsMemorySize);
        Debug.Log("graphics ID " + SystemInfo.graphicsDeviceID);
        Debug.Log("graphics name " + SystemInfo.graphicsDeviceName);
        Debug.Log("graphics vendor " + SystemInfo.graphicsDeviceVendor);
        Debug.Log("graphics version " + SystemInfo.graphicsDeviceVersion);

    }

    void SetLowQuality()
    {
        // Level indices follow the order of the project's Quality Settings list.
        QualitySettings.SetQualityLevel(1);
    }

    void SetHighQuality()
    {
        QualitySettings.SetQualityLevel(5);
    }

    
}
