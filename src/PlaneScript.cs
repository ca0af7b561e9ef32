/*
 * Plays the renderer's movie texture, keeps it scaled to wide screens the same way the background
 * scripts do, and moves on when the movie ends.
 */
using UnityEngine;

 //скрипт для заставки

public class PlaneScript : MonoBehaviour 
{
    public float scale_factor;
	/// <summary>
	/// Static flag raised by any key during playback; other scripts poll it and start their own
	/// scene change.
	/// </summary>
	public static bool loadlevel = false;
    private Renderer my_rend;

	// Use this for initialization
	void Start () 
	{
        my_rend = GetComponent<Renderer>();
		((MovieTexture)my_rend.material.mainTexture).Play ();
	}
	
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

		// Once the movie stops, Options_prev loads directly, with no fade.
		if (((MovieTexture)my_rend.material.mainTexture).isPlaying == false) 
		{

			//если видео закончилось
             Application.LoadLevel("Options_prev");

		}
		else 
		{
			if(Input.anyKey == true)
			{
				loadlevel = true;
			}
		}
	}
}
