// Stand-in for the iTween visual editor's iTweenEvent component. A tween moves nothing here (the
// engine stand-in draws nothing): Play marks the event playing and counts its plays.
using System;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
    public string tweenName = "";
    public bool playing;
    public int plays;

    public static iTweenEvent GetEvent(GameObject obj, string name)
    {
        foreach (var tween in obj.GetComponents<iTweenEvent>())
            if (tween.tweenName == name)
                return tween;
        throw new ArgumentException("No iTweenEvent named " + name + " on " + obj.name);
    }

    public void Play()
    {
        playing = true;
        plays++;
    }
}
