/*
 * Quits the application when Escape, which Android maps to its back key, is pressed.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }	
	}
}
