/*
 * A hazard that sends ApplyDamage with a damage of 100 to Player-tagged objects entering its
 * trigger. boom spawns the poof effect at its position, sends scorePoint to the object named dude
 * and destroys itself.
 */
using UnityEngine;
using System;

[Serializable]
public class triggerZombie : MonoBehaviour
{
    public GameObject dude;
    public int damage;
    public GameObject poof;

    public triggerZombie()
    {
        damage = 100;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.gameObject.SendMessage("ApplyDamage", damage);
            Debug.Log("turtle hit death trigger");
        }
    }

    public virtual void boom()
    {
        Instantiate(poof, transform.position, Quaternion.identity);
        dude = GameObject.Find("dude");
        dude.SendMessage("scorePoint", SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
