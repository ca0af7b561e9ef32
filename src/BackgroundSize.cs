/*
 * Each frame this scales the object to fit wide screens, then repositions and rescales five linked
 * scene objects from it. Their x positions are offsets from this object's x, multiplied by its
 * current x scale, so they stay on the same spots of the background as it grows, while their y and
 * z are kept. Their scale is this object's scale divided by 1.88.
 */
using UnityEngine;

public class BackgroundSize : MonoBehaviour 
{

    public GameObject skelet;
    public GameObject sarkofag;
    public GameObject amphore;
    public GameObject bomb;
    public GameObject switcher;

    public float skelet_x;
    public float sarkofag_x;
    public float amphore_x;
    public float bomb_x;
    public float switcher_x;

    /// <summary>
    /// Divisor for the aspect ratio: a 2560x1080 screen gives a ratio of 2.370 and a scale of about
    /// 1.317.
    /// </summary>
    private float scale_factor = 1.8f;

    // Update is called once per frame
    void Update () 
	{
		// A 1920x1080 screen gives 1.7777, which is below the threshold, so it gets the unit
		// scale.
		if ((float)Screen.width / (float)Screen.height > 1.778f)
		{ 
			transform.localScale = new Vector3(((float)Screen.width / (float)Screen.height) / scale_factor, ((float)Screen.width / (float)Screen.height) / scale_factor, 1);
            
        }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }

        skelet.transform.position = new Vector3(transform.position.x + transform.localScale.x * skelet_x, skelet.transform.position.y, skelet.transform.position.z);
        skelet.transform.localScale = new Vector3(transform.localScale.x / 1.88f, transform.localScale.y / 1.88f, 1);

        // Unlike the other four, this offset is subtracted, so a positive sarkofag_x places the
        // object left of this one.
        sarkofag.transform.position = new Vector3(transform.position.x - transform.localScale.x * sarkofag_x, sarkofag.transform.position.y, sarkofag.transform.position.z);
        sarkofag.transform.localScale = new Vector3(transform.localScale.x / 1.88f, transform.localScale.y / 1.88f, 1);
        
        amphore.transform.position = new Vector3(transform.position.x + transform.localScale.x * amphore_x, amphore.transform.position.y, amphore.transform.position.z);
        amphore.transform.localScale = new Vector3(transform.localScale.x / 1.88f, transform.localScale.y / 1.88f, 1);
        
        bomb.transform.position = new Vector3(transform.position.x + transform.localScale.x * bomb_x, bomb.transform.position.y, bomb.transform.position.z);
        bomb.transform.localScale = new Vector3(transform.localScale.x / 1.88f, transform.localScale.y / 1.88f, 1);
        
        switcher.transform.position = new Vector3(transform.position.x + transform.localScale.x * switcher_x, switcher.transform.position.y, switcher.transform.position.z);
        switcher.transform.localScale = new Vector3(transform.localScale.x / 1.88f, transform.localScale.y / 1.88f, 1);
    }
}
