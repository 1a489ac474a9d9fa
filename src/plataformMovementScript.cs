using UnityEngine;

/// <summary>
/// Moves the platform back and forth horizontally between pointA and pointB.
/// </summary>
public class plataformMovementScript : MonoBehaviour
{

    public Transform pointA; //1o ponto em que a plataforma pode chegar
    public Transform pointB; //2o ponto em que a plataforma pode chegar
    private bool dirRight = true; //define se ela anda pra direita na horizontal
    public float speed = 2f; //velocidade

    void Update()
    {
        if (dirRight == true)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime); //movimenta pra direita
        }
        else
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime); //movimenta pra esquerda
        }

        // Direction flips only once past an end, so the platform can overshoot by up to one
        // frame's movement.
        if (transform.position.x >= pointB.position.x) { 
            dirRight = false;
        }

        if (transform.position.x <= pointA.position.x)
        {
            dirRight = true;
        }
    }
}
