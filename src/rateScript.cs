using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the game's store page for rating.
/// </summary>
public class rateScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() { }

    // Update is called once per frame
    void Update() { }

    public void showMarketPag() {
        Application.OpenURL("market://details?id=com.cyrezo.spacedaze");
    }
}
