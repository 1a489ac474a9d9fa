/*
 * Runs a countdown for a laser stone, started by the first collisionCall from its laser;
 * boolDeEntrada makes later calls do nothing. Unless isTower is set, the duration comes from the
 * Time property of the LaserStone inventory item. Each second, two digit sprites show the seconds
 * left, and at zero spriteSpeel is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using Digicrafts.IAP.Pro.Core;
using UnityEngine;

public class LaserStoneScript : MonoBehaviour
{
    public GameObject counterPositionUn;
    public GameObject counterPositionDez;
    public int time;
    public GameObject spriteSpeel;
    IAPInventory item;
    public bool isTower;
    public GameObject[] counter;
    bool boolDeEntrada = true;

    void Start()
    {
        item = Digicrafts.IAP.Pro.IAPInventoryManager.GetInventory("LaserStone");
        if (!isTower)
        {
            time = item.properties["Time"].value;
        }
        else
        {
        }
        // A stone rotated to -180 degrees on Y turns its units digit to 180 degrees on Y.
        if (gameObject.transform.rotation == Quaternion.Euler(0, -180, 0))
        {
            counterPositionUn.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }

    void Update()
    {

    }
    IEnumerator timeForDesativate()
    {
        int secondsLeft = time;
        // The loop runs time+1 times, so 0 is displayed before it ends.
        while (secondsLeft >= 0)
        {
            // Digits come from secondsLeft mod 100: 37 shows 7 in units and 3 in tens. counter
            // must hold sprites for the digits 0 to 9.
            counterPositionUn.GetComponent<SpriteRenderer>().sprite = counter[secondsLeft % 100 % 10].GetComponent<SpriteRenderer>().sprite;
            counterPositionDez.GetComponent<SpriteRenderer>().sprite = counter[secondsLeft % 100 / 10].GetComponent<SpriteRenderer>().sprite;
            if (secondsLeft <= 0)
            {
                spriteSpeel.SetActive(false);
            }
            yield return new WaitForSeconds(1f);
            secondsLeft--;
        }
    }


    public void collisionCall()
    {

        if (boolDeEntrada)
        {
            boolDeEntrada = false;
            StartCoroutine(timeForDesativate());
        }
    }

}
