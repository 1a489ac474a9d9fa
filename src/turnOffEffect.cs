using UnityEngine;

public class turnOffEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// true hides the object and false shows it, the opposite of what the argument name suggests.
    /// </summary>
    public void LigarOuDesligar(bool turn) {

        if(turn == true)
        {
            gameObject.SetActive(false);
        }else if(turn == false)
        {
            gameObject.SetActive(true);
        }
    }
}
