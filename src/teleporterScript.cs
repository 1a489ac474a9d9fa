using UnityEngine;

/// <summary>
/// Moves gold or terrain to pointB and sets the given velocity, replacing their previous speed.
/// </summary>
public class teleporterScript : MonoBehaviour
{


    public Transform pointB; //2o ponto que manda o objeto
    public float velocityX; // velocidade X
    public float velocityY; // velocidade Y

    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Gold" || collision.tag == "Terrain")
        {
            collision.transform.position = pointB.position;
            // The entering object must have a Rigidbody2D.
            collision.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityX, velocityY);
        }
    }
}
