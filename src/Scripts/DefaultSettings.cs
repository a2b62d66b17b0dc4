/*
 * On start, caps the frame rate at 60 and hides the mouse cursor.
 */
using UnityEngine;

public class DefaultSettings : MonoBehaviour
{
    private void Start()
    {
        Application.targetFrameRate = 60;
        Cursor.visible              = false;
       
    }
}
