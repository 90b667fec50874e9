/*
 * Draws icons as a row of buttons along the bottom of the screen; clicking an unselected one makes
 * it the selection and calls OnSelect with its index. The new selection grows from 1 to iconScale
 * while the previous one shrinks back, advanced on repaint events. Icons to the right of either
 * one are pushed over by its extra width.
 */
using System;
using UnityEngine;

public class SelectionSlider : MonoBehaviour
{
	public Texture2D[] icons;
    public GUISkin skinButton;
    public float iconSize = 0.09f;
    public float iconScale = 1.3f;
    public int defaultSelection 	= 0;
    private float scaleMin = 1.0f;
    private float icoSize;
    private bool scaleMe;
    /// <summary>
    /// Static, so GetActiveItem needs no instance and every SelectionSlider shares one selection.
    /// </summary>
    private static int selectedItem;
    private static int previousItem;
    private float offsetHorizontal;
    private float offsetHorizontal2;
    private float selectedIconScale;
    private float previousIconScale;

    public System.Action<int> OnSelect;
	
    void Start ()
    {		
        selectedIconScale = iconScale;
        previousIconScale = scaleMin;
        selectedItem      = defaultSelection;
    }
	
    void OnGUI()
	{
	    icoSize = iconSize*Screen.width;

        // Only repaint events advance the animation, once per frame; at 2 per second, an iconScale
        // of 1.3 is reached in 0.15 s.
        if(scaleMe && Event.current.type == EventType.Repaint)
        {
            selectedIconScale = Mathf.Clamp(selectedIconScale + 2f * Time.deltaTime, scaleMin, iconScale);
            previousIconScale = Mathf.Clamp(previousIconScale - 2f * Time.deltaTime, scaleMin, iconScale);

            if(selectedIconScale == iconScale &&
                previousIconScale == scaleMin)
            {
                scaleMe = false;
            }
        }

        GUI.skin = skinButton;
		
        GUI.BeginGroup(new Rect(10, Screen.height-iconScale*icoSize, Screen.width, iconScale*icoSize));
		
		int i = 0;
		
        foreach(Texture2D ico in icons)
	    {		
            GUI.skin.button.normal.background = ico;
					
            float sc = scaleMin;

            if(i == selectedItem)
            {
                sc = selectedIconScale;
            }
            else if(i == previousItem)
            {
                sc = previousIconScale;
            }

            if(i>selectedItem)
            {
                // With icoSize 90 and the selected icon at scale 1.3, each later icon moves 27 px
                // right.
                offsetHorizontal = icoSize * (selectedIconScale - scaleMin);
            }
            else
            {
                offsetHorizontal = 0;
            }

            if(i>previousItem)
            {
                offsetHorizontal2 = icoSize * (previousIconScale - scaleMin);
            }
            else
            {
                offsetHorizontal2 = 0;
            }

            // The y offset bottom-aligns the icons inside the group, which is as tall as a fully
            // grown icon.
            bool clicked = GUI.Button(new Rect(icoSize * i + offsetHorizontal + offsetHorizontal2,
                                                iconScale * icoSize - (icoSize * sc),
			                                    icoSize*sc,
			                                    icoSize*sc), "");

            if(clicked)
            {
                if(i != selectedItem)
                {
                    previousItem = selectedItem;
                    selectedItem = i;
                    selectedIconScale = scaleMin;
                    // Swapping the scales restarts the animation with the selected icon small and
                    // the previous one large.
                    previousIconScale = iconScale;
                    scaleMe = true;
                    if(OnSelect!=null) OnSelect(i);
                }				
            }
			i++;
	    }	
	   GUI.EndGroup();
	}
	
	public static int GetActiveItem()
	{
		return selectedItem;
	}
}
