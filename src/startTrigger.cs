/*
 * Sends levelSpawn to any Player-tagged object that enters this trigger; no error occurs if
 * nothing handles it.
 */
using UnityEngine;
using System;

[Serializable]
public class startTrigger : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            other.gameObject.SendMessage("levelSpawn", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}
