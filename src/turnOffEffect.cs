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
    /// true hides the object and false shows it.
    /// </summary>
    public void LigarOuDesligar(bool turnOff) {

        if(turnOff == true)
        {
            gameObject.SetActive(false);
        }else if(turnOff == false)
        {
            gameObject.SetActive(true);
        }
    }
}
