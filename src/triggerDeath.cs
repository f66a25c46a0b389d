/*
 * Sends OnDeath to anything that enters this trigger, with no tag check. In the worldMap scene it
 * also sends spawn to the same object.
 */
using UnityEngine;
using System;

[Serializable]
public class triggerDeath : MonoBehaviour
{
    public int damage;

    public triggerDeath()
    {
        damage = 3;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        other.gameObject.SendMessage("OnDeath", SendMessageOptions.DontRequireReceiver);
        if (Application.loadedLevelName == "worldMap") other.gameObject.SendMessage("spawn", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}
