/*
 * A pickup that sends scorePoint to a Player-tagged object on contact and then destroys itself.
 * The default message options require that object to have a scorePoint receiver.
 */
using UnityEngine;
using System;

[Serializable]
public class triggerPresent : MonoBehaviour
{
    public GameObject soulPoof;
    public GameObject thePoof;
    public GameObject player;

    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.gameObject.SendMessage("scorePoint");
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
