/*
 * Nudges and enlarges a button's GUITexture pixel inset once, in Awake, for two exact screen
 * widths, then records where it ended up. The inset's x picks the offsets: above 240 gets one set,
 * below 240 another, and widths other than 1024 or 960 leave it untouched. The final corner and
 * midpoint are kept in the two public fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class buttonResizeLeft : MonoBehaviour
{
    /// <summary>
    /// Inset x and y after the Awake adjustment.
    /// </summary>
    public Vector2 startingPosition;
    /// <summary>
    /// Midpoint of the adjusted inset, in the same pixel-inset coordinates.
    /// </summary>
    public Vector2 startingScreenCenter;

    public virtual void Awake()
    {
        // Example: x 300 and width 100 on a 1024-wide screen become x 720 and width 155.
        if (this.GetComponent<GUITexture>().pixelInset.x > 240)
        {
            if (Screen.width == 1024)
            {
                // pixelInset returns a Rect struct by value, so the edits go to a copy that must be
                // assigned back, or they are lost.
                Rect rect = this.GetComponent<GUITexture>().pixelInset;
                rect.x = rect.x + 420;
                rect.y = rect.y + 140;
                rect.width = rect.width + 55;
                rect.height = rect.height + 55;
                this.GetComponent<GUITexture>().pixelInset = rect;
            }

            if (Screen.width == 960)
            {
                Rect rect = this.GetComponent<GUITexture>().pixelInset;
                rect.x = rect.x + 350;
                rect.y = rect.y + 20;
                rect.width = rect.width + 85;
                rect.height = rect.height + 85;
                this.GetComponent<GUITexture>().pixelInset = rect;
            }
        }

        // The first branch only raises x, so an inset that started above 240 cannot also land
        // here; one at exactly 240 matches neither branch and is not moved.
        if (this.GetComponent<GUITexture>().pixelInset.x < 240)
        {
            if (Screen.width == 1024)
            {
                Rect rect = this.GetComponent<GUITexture>().pixelInset;
                rect.x = rect.x + 25;
                rect.y = rect.y + 165;
                rect.width = rect.width + 10;
                rect.height = rect.height + 10;
                this.GetComponent<GUITexture>().pixelInset = rect;
            }

            if (Screen.width == 960)
            {
                Rect rect = this.GetComponent<GUITexture>().pixelInset;
                rect.x = rect.x + 35;
                rect.y = rect.y + 75;
                rect.width = rect.width + 30;
                rect.height = rect.height + 30;
                this.GetComponent<GUITexture>().pixelInset = rect;
            }
        }

        this.startingPosition = new Vector2(this.GetComponent<GUITexture>().pixelInset.x, this.GetComponent<GUITexture>().pixelInset.y);
        // With x 720 and width 155, the centre x is 720 + 155 * 0.5 = 797.5.
        this.startingScreenCenter = new Vector2(this.GetComponent<GUITexture>().pixelInset.x + this.GetComponent<GUITexture>().pixelInset.width * 0.5f, this.GetComponent<GUITexture>().pixelInset.y + this.GetComponent<GUITexture>().pixelInset.height * 0.5f);
    }

    public virtual void Main()
    {}
}
