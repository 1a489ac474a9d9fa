/*
 * Magnet timer that starts on the first gold contact with its trigger, then destroys its own
 * collider so later contacts are not detected. The duration comes from the Time property of the
 * Magnetow inventory item. The countdown shows the seconds left as two digit sprites. At zero it
 * turns off the attraction object and destroys collisionObject's collider.
 */
using System.Collections;
using System.Collections.Generic;
using Digicrafts.IAP.Pro.Core;
using UnityEngine;

public class MagnetConstScript : MonoBehaviour
{
    public GameObject collisionObject;
    public GameObject attraction;
    public GameObject counterPositionUn;
    public GameObject counterPositionDez;
    public int time;
    IAPInventory item;
    public GameObject[] counter;

    void Start()
    {
        item = Digicrafts.IAP.Pro.IAPInventoryManager.GetInventory("Magnetow");
        time = item.properties["Time"].value;
        // When the magnet is rotated to -180 degrees on Y, the units digit is set to zero
        // rotation.
        if (gameObject.transform.rotation == Quaternion.Euler(0, -180, 0))
        {
            counterPositionUn.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }


    void Update()
    {

    }

    IEnumerator timeForDesativate()
    {
        int secondsLeft = time;
        while (secondsLeft >= 0)
        {
            // Uses the same digit split: 12 shows 2 in units and 1 in tens.
            counterPositionUn.GetComponent<SpriteRenderer>().sprite = counter[secondsLeft % 100 % 10].GetComponent<SpriteRenderer>().sprite;
            counterPositionDez.GetComponent<SpriteRenderer>().sprite = counter[secondsLeft % 100 / 10].GetComponent<SpriteRenderer>().sprite;
            // The zero step runs once, on the last pass, before the final one-second wait.
            if (secondsLeft <= 0)
            {
                attraction.SetActive(false);
                Destroy(collisionObject.GetComponent<Collider2D>());
            }
            yield return new WaitForSeconds(1f);
            secondsLeft--;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        callCollision(collision);
    }
    /// <summary>
    /// Called on each contact. Removing this collider means only the first gold contact starts
    /// the countdown.
    /// </summary>
    public void callCollision(Collider2D collision)
    {
        if (collision.tag == "Gold")
        {
            StartCoroutine(timeForDesativate());
            Destroy(GetComponent<Collider2D>());
        }
    }
}
