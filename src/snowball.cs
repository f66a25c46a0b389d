/*
 * A projectile that reacts to triggers it enters. It passes its damage value to baddie-tagged
 * objects, asks breakBlock-tagged objects to break, and then destroys itself.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class snowball : MonoBehaviour
{
    public int damage;
    public GameObject particlePoof;

    private Transform thisTransform;

    public snowball()
    {
        damage = 1;
    }

    public virtual void Start()
    {
        thisTransform = transform;
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("baddie"))
            other.gameObject.SendMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);

        // On a break block the projectile stays 0.5 s before it is destroyed, instead of the 0.2 s
        // used for every other contact.
        if (other.gameObject.CompareTag("breakBlock"))
        {
            other.gameObject.SendMessage("headBreak", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(0.5f);
            Destroy(gameObject);
        }

        yield return new WaitForSeconds(0.2f);
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
