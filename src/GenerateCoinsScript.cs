/*
 * Spawns gold, terrain and diamond objects from one spawn point on three concurrent coroutines,
 * one every timeFrequency seconds, each with an upward impulse. An object entering this trigger
 * goes back to the spawn point while its per-type start counter is below half the configured
 * amount, and is deactivated after that. ItensManager also advances startGold on gold taps, and
 * LaserScript advances startTerrain on terrain hits, so these paths share one reuse budget per
 * type. Gold and diamond contacts, and gold taps, count toward objectsTotal, and the final panel
 * appears when the count reaches it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Spawns terrain, gold and diamonds and reuses each object once before hiding it. Only half of
/// each configured amount is spawned, rounded up, and a second pass makes up the full amount.
/// </summary>
public class GenerateCoinsScript : MonoBehaviour
{
    public GameObject Terrain;
    public GameObject Gold;
    public GameObject Diamond;
    public GameObject gameManager;
    public Transform spawnPoint;
    public int getQntTerrain, getQntGold, getQntDiamond;
    [HideInInspector]
    public int qntTerrain, qntGold, qntDiamond;
    [HideInInspector]
    public int startTerrain, startGold, startDiamond;
    [HideInInspector]
    public int objectsInitial,objectsTotal;
    
    float timeFrequency = .01f;

    void Awake()
    {
        // Awake copies the inspector amounts into the working counts before Start and the trigger
        // read them; ItensManager and LaserScript read qntGold and qntTerrain from here.
        qntTerrain = getQntTerrain;
        qntGold = getQntGold;
        qntDiamond = getQntDiamond;
    }

    void Start()
    {
        // Terrain is left out of the total, so only gold and diamond events can end the level. For
        // example, 10 gold and 4 diamonds give 14.
        objectsTotal = qntGold + qntDiamond;
        Debug.Log(objectsTotal);
        StartCoroutine("GeneratorGold");
        StartCoroutine("GeneratorTerrain");
        StartCoroutine("GeneratorDiamond");
    }

    void Update()
    {

    }

    IEnumerator GeneratorGold()
    {
        int i = 0;
        // Spawns 5 for 10 gold and 3 for an odd count of 5; the rounded-down half that is reused
        // makes up the full total.
        while (i < qntGold - qntGold / 2)
        {
            yield return new WaitForSeconds(timeFrequency);
            GameObject spawned = Instantiate(Gold, spawnPoint.transform.position, spawnPoint.transform.rotation);
            spawned.GetComponent<Rigidbody2D>().AddForce(transform.up * 2, ForceMode2D.Impulse);
            i++;
        }
    }
    IEnumerator GeneratorTerrain()
    {
        int i = 0;
        while (i < qntTerrain - qntTerrain / 2)
        {
            yield return new WaitForSeconds(timeFrequency);
            GameObject spawned = Instantiate(Terrain, spawnPoint.transform.position, spawnPoint.transform.rotation);
            spawned.GetComponent<Rigidbody2D>().AddForce(transform.up * 2, ForceMode2D.Impulse);
            i++;
        }
    }

    IEnumerator GeneratorDiamond()
    {
        int i = 0;
        while (i < qntDiamond - qntDiamond / 2)
        {
            yield return new WaitForSeconds(timeFrequency);
            GameObject spawned = Instantiate(Diamond, spawnPoint.transform.position, spawnPoint.transform.rotation);
            spawned.GetComponent<Rigidbody2D>().AddForce(transform.up * 2, ForceMode2D.Impulse);
            i++;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Gold"){
            checkCountObjects();
            // This uses integer half. With qntGold 5, the first 2 contacts return to the spawn
            // point and later ones are hidden.
            if (startGold < qntGold / 2)
            {
                collision.transform.position = spawnPoint.position;
                startGold++;
            }
            else
            {
                collision.gameObject.SetActive(false);
            }
        }
        else if (collision.tag == "Terrain")
        {

            // Terrain does not call checkCountObjects, so it never advances the end count.
            if (startTerrain < qntTerrain / 2)
            {
                collision.transform.position = spawnPoint.position;
                startTerrain++;
            }
            else
            {
                collision.gameObject.SetActive(false);
            }
        }
        else if (collision.tag == "Diamond")
        {
            checkCountObjects();
            if (startDiamond < qntDiamond / 2)
            {
                collision.transform.position = spawnPoint.position;
                startDiamond++;
            }
            else
            {
                collision.gameObject.SetActive(false);
            }
        }
    }

    public void checkCountObjects()
    {
        objectsInitial++;

        // The test is equality, so the panel appears once, when the count first reaches the total.
        // Because the count is incremented before the test, a total of 0 never matches.
        if(objectsInitial == objectsTotal)
        {
            gameManager.GetComponent<MenuManager>().showFinalPanel();
            Debug.Log("finalizou");
        }

    }

}
