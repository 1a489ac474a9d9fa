/*
 * Laser trigger that reacts to terrain. It plays the chip particles at the piece and counts the
 * hit against GenerateCoinsScript's terrain reuse budget. It then either moves the piece to the
 * end line or parks it far away and deactivates it. Each hit also calls collisionCall on the
 * parent LaserStoneScript.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour
{
    public ParticleSystem particleLasca;
    Transform endline;
    GenerateCoinsScript referenceGCS;

    void Start()
    {
        endline = GameObject.Find("EndlineForObjects").GetComponent<Transform>();
        referenceGCS = GameObject.Find("SpawnObjects").GetComponent<GenerateCoinsScript>();
    }

    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Terrain")
        {
            particleLasca.transform.position = collision.transform.position;
            particleLasca.Play(true);
            referenceGCS.startTerrain++;
            // With qntTerrain 4, the hits that bring startTerrain to 1 or 2 recycle the piece.
            if (referenceGCS.startTerrain <= referenceGCS.qntTerrain / 2)
            {

                collision.transform.position = endline.position;

            }
            else
            {
                collision.gameObject.transform.position = new Vector3(999f,999f, 999f);
                collision.gameObject.SetActive(false);
            }
            gameObject.GetComponentInParent<LaserStoneScript>().collisionCall();
        }
    }
    
}
