using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class LevelUpManager : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
