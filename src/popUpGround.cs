/*
 * Makes a ground block react to the player. When the player enters the trigger, it plays the
 * iTween "up" event and sometimes starts spawnCoin, which drops a coin above mainObject. When the
 * player leaves, and startonly is not set, it plays "wiggle" and then destroys mainObject. The
 * coin prefab is loaded in Start, so spawnCoin depends on Start having run.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class popUpGround : MonoBehaviour
{
    public GameObject mainObject;
    public GameObject coinPrefab;
    public bool canMove;
    public bool startonly;

    public popUpGround()
    {
        canMove = true;
    }

    public virtual void Start()
    {
        coinPrefab = (GameObject)Resources.Load("Prefabs/GoldCoin");
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && canMove)
        {
            iTweenEvent.GetEvent(gameObject, "up").Play();
            Vector3 mainBlockPosition = mainObject.transform.position;
            mainBlockPosition.y += 14.2f;
            // The int version of Range leaves out the upper bound, so this gives 0 to 14, and a
            // coin appears on about one entry in fifteen.
            int randomCoin = UnityEngine.Random.Range(0, 15);
            if (randomCoin == 0)
                StartCoroutine(spawnCoin());
        }
    }

    public virtual IEnumerator OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && !startonly)
        {
            // These two waits add up, so mainObject is removed about 1.05 s after the player
            // leaves.
            yield return new WaitForSeconds(0.6f);
            iTweenEvent.GetEvent(gameObject, "wiggle").Play();
            yield return new WaitForSeconds(0.45f);
            Destroy(mainObject);
        }
    }

    public virtual IEnumerator spawnCoin()
    {
        Vector3 coinObjectPosition = mainObject.transform.position;
        coinObjectPosition.y += 13.2f;
        yield return new WaitForSeconds(0.3f);
        Instantiate(coinPrefab, coinObjectPosition, Quaternion.identity);
    }

    public virtual void Main()
    {
    }
}
