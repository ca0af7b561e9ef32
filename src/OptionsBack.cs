/*
 * Each frame this scales the object by the aspect ratio divided by 1.8 when the screen is wider
 * than 1.778, and otherwise resets it to unit scale.
 */
using UnityEngine;

public class OptionsBack : MonoBehaviour 
{

    private float scale_factor = 1.8f;

    // Update is called once per frame
    void Update () 
	{
        if ((float)Screen.width / (float)Screen.height > 1.778f)
        {
            transform.localScale = new Vector3(((float)Screen.width / (float)Screen.height) / scale_factor, ((float)Screen.width / (float)Screen.height) / scale_factor, 1);

        }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }

    }
}
