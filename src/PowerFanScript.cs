/*
 * Runs a countdown on a fan that starts when the first Gold or Stone object enters its trigger. It
 * shows the remaining seconds on two digit sprites and, at zero, turns off the fan's effector,
 * animator and speed sprite. Non-tower fans take their duration from the PowerFan inventory
 * record's Time property; towers keep the inspector value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Digicrafts.IAP.Pro;
using Digicrafts.IAP.Pro.Core;
using Digicrafts.IAP.Pro.UI;
using Digicrafts.IAP.Pro.Core.Unity;

public class PowerFanScript : MonoBehaviour
{
    public GameObject counterPositionUn;
    public GameObject counterPositionDez;
    public int time;

    public GameObject spriteSpeel; //sprite do spped dos ventos
    private IAPInventory item;

    public bool isTower;

    /// <summary>
    /// Lets only the first qualifying entry start the countdown.
    /// </summary>
    private bool boolDeEntrada = true;
    public GameObject[] counter; // numeros

    private void Start()
    {
        item = IAPInventoryManager.GetInventory("PowerFan");
        if (isTower == false)
        {
            time = item.properties["Time"].value;
        }
        else
        {

        }
        

        // On a fan turned 180 degrees about y, the units digit is turned back.
        if (gameObject.transform.rotation == Quaternion.Euler(0, -180, 0)) {
            counterPositionUn.transform.rotation = Quaternion.Euler(0, 180, 0);
        }

    }

    private void Update()
    {

    }

    IEnumerator timeForDesativate() {

        // One step per second from time down to 0. For i = 47, units is 47 % 100 % 10 = 7 and tens
        // is 47 % 100 / 10 = 4. So counter needs ten sprites, and values of 100 and up show only
        // their last two digits.
        for(int i = time; i >= 0; i--)
        {
            counterPositionUn.GetComponent<SpriteRenderer>().sprite= counter[i%100%10].GetComponent<SpriteRenderer>().sprite;
            counterPositionDez.GetComponent<SpriteRenderer>().sprite = counter[i % 100 / 10].GetComponent<SpriteRenderer>().sprite;

            if (i <= 0)
            {
                GetComponent<AreaEffector2D>().enabled = false;
                GetComponent<Animator>().enabled = false;
                spriteSpeel.SetActive(false);
            }

            yield return new WaitForSeconds(1);
        }

       
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (collision.tag == "Gold" || collision.tag == "Stone")
        {
            if (boolDeEntrada == true)
            {
                Debug.Log("sdafasf");
                boolDeEntrada = false;
                StartCoroutine(timeForDesativate());
            }
        }
    }

}
