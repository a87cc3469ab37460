/*
 * Sizes this UI element against a 1032 by 600 reference layout, scaled by the smaller of the
 * parent's width and height ratios.
 */
using UnityEngine;

public class BTScale : MonoBehaviour 
{
    public RectTransform parentsize;
    public float realwidth;
    public float realheight;

    // Use this for initialization
    void Start()
    {
        float realw = parentsize.rect.width;
        float wscalefactor = realw / 1032;
        float realh = parentsize.rect.height;
        float hscalefactor = realh / 600;

        float scale = 0;
        // For example, a 2064 by 900 parent gives ratios of 2 and 1.5, so a realwidth of 100
        // becomes 150.
        if (wscalefactor < hscalefactor)
            scale = wscalefactor;
        else
            scale = hscalefactor;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth*scale, realheight*scale);
    }
}
