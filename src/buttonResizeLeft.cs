using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class buttonResizeLeft : MonoBehaviour
{
    public Vector2 startingPosition;
    public Vector2 startingScreenCenter;

    public virtual void Awake()
    {
        // Runs once before Start. Only screens exactly 1024 or 960 pixels wide are adjusted; any
        // other width leaves the inset as authored. An x of exactly 240 matches neither range and
        // is never changed.
        if (this.GetComponent<GUITexture>().pixelInset.x > 240)
        {
            if (Screen.width == 1024)
            {
                // pixelInset returns a Rect struct by value, so each edit goes to a copy that must
                // be assigned back, or the change is lost.
                Rect rect = this.GetComponent<GUITexture>().pixelInset;
                rect.x = this.GetComponent<GUITexture>().pixelInset.x + 420;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.y = this.GetComponent<GUITexture>().pixelInset.y + 140;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.width = this.GetComponent<GUITexture>().pixelInset.width + 55;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.height = this.GetComponent<GUITexture>().pixelInset.height + 55;
                this.GetComponent<GUITexture>().pixelInset = rect;
            }

            if (Screen.width == 960)
            {
                Rect rect = this.GetComponent<GUITexture>().pixelInset;
                rect.x = this.GetComponent<GUITexture>().pixelInset.x + 350;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.y = this.GetComponent<GUITexture>().pixelInset.y + 20;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.width = this.GetComponent<GUITexture>().pixelInset.width + 85;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.height = this.GetComponent<GUITexture>().pixelInset.height + 85;
                this.GetComponent<GUITexture>().pixelInset = rect;
            }
        }

        // This is checked after the block above has run. That block only raises x, so an inset
        // that started above 240 cannot also fall into this range and be shifted twice.
        if (this.GetComponent<GUITexture>().pixelInset.x < 240)
        {
            if (Screen.width == 1024)
            {
                // Width and height grow by the same amount, so a square button stays square.
                Rect rect = this.GetComponent<GUITexture>().pixelInset;
                rect.x = this.GetComponent<GUITexture>().pixelInset.x + 25;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.y = this.GetComponent<GUITexture>().pixelInset.y + 165;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.width = this.GetComponent<GUITexture>().pixelInset.width + 10;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.height = this.GetComponent<GUITexture>().pixelInset.height + 10;
                this.GetComponent<GUITexture>().pixelInset = rect;
            }

            if (Screen.width == 960)
            {
                Rect rect = this.GetComponent<GUITexture>().pixelInset;
                rect.x = this.GetComponent<GUITexture>().pixelInset.x + 35;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.y = this.GetComponent<GUITexture>().pixelInset.y + 75;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.width = this.GetComponent<GUITexture>().pixelInset.width + 30;
                this.GetComponent<GUITexture>().pixelInset = rect;
                rect = this.GetComponent<GUITexture>().pixelInset;
                rect.height = this.GetComponent<GUITexture>().pixelInset.height + 30;
                this.GetComponent<GUITexture>().pixelInset = rect;
            }
        }

        // These are read after all shifts, so they hold the adjusted inset, not the authored one.
        this.startingPosition = new Vector2(this.GetComponent<GUITexture>().pixelInset.x, this.GetComponent<GUITexture>().pixelInset.y);
        // Centre is the inset origin plus half its size. For example, x 100, y 40, width 50,
        // height 60 gives a centre of (125, 70).
        this.startingScreenCenter = new Vector2(this.GetComponent<GUITexture>().pixelInset.x + this.GetComponent<GUITexture>().pixelInset.width * ((float)0.5), this.GetComponent<GUITexture>().pixelInset.y + this.GetComponent<GUITexture>().pixelInset.height * ((float)0.5));
    }

    public virtual void Main()
    {}
}
