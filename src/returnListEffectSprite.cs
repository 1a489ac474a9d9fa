using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only holds a list of smoke transforms set in the Inspector.
/// </summary>
public class returnListEffectSprite : MonoBehaviour
{

    public List<Transform> smokeList;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
