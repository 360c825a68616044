/*
 * Moves the object forward two units per second while the pickup script's isMove is set.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour
{
    public CustomPickUpScript PicUpScript2Handler;

    private void LateUpdate()
    {
        if (PicUpScript2Handler.isMove)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 2);
        }
    }
}
