/*
 * When a Player-tagged object enters this trigger, tells the assigned lakitu object to run
 * restart; dude is looked up by name in Start.
 */
using UnityEngine;
using System;

[Serializable]
public class retartTrigger : MonoBehaviour
{
    public GameObject dude;
    public GameObject lakitu;

    public virtual void Start()
    {
        dude = GameObject.Find("dude");
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            lakitu.SendMessage("restart");
    }

    public virtual void Main()
    {
    }
}
