// Stand-in for the PackedSprite component of the SpriteManager plug-in: it only records the
// animation that it shows.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
    public string animationShown = "";

    public void DoAnim(string name)
    {
        animationShown = name;
    }

    public void PlayAnim(string name)
    {
        animationShown = name;
    }
}
