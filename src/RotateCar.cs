using UnityEngine;

public class RotateCar : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 5 degrees per second around Y, independent of frame rate, so a full turn takes 72 s.
        transform.Rotate(new Vector3(0, 5 * Time.deltaTime, 0));
    }
}
