/*
 * Deactivates the standOn object while a Player-tagged object is inside this trigger, and
 * reactivates it when that object leaves.
 */
using UnityEngine;
using System;

[Serializable]
public class trigerCloud : MonoBehaviour
{
    public GameObject standOn;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            standOn.gameObject.active = false;
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            standOn.gameObject.active = true;
    }

    public virtual void Main()
    {
    }
}
