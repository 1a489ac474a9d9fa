/*
 * At Start, compares the system language name with "Portuguese" and picks the Portuguese text and
 * sprite on a match, or the English ones for any other language. It sets whichever of a Text or
 * Image component exists on the same object, so one component can localize a label, an image or
 * both.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{
    [TextArea(3, 10)]
    [SerializeField]
    public string english;
    [TextArea(3, 10)]
    [SerializeField]
    public string portuguese;

    [SerializeField]
    public Sprite ptVersion;
    [SerializeField]
    public Sprite enVersion;
    string language;
    void Start()
    {
        language = Application.systemLanguage.ToString();
        switch (language)
        {
            case "Portuguese":
                if (gameObject.GetComponent<Text>() != null)
                {
                    gameObject.GetComponent<Text>().text = "" + portuguese;
                }
                if (gameObject.GetComponent<Image>() != null)
                {
                    gameObject.GetComponent<Image>().sprite =ptVersion;
                }
                break;
            default:
                if (gameObject.GetComponent<Text>() != null)
                {
                    gameObject.GetComponent<Text>().text = "" + english;
                }
                if (gameObject.GetComponent<Image>() != null)
                {
                    gameObject.GetComponent<Image>().sprite =enVersion;
                }
                break;
        }
    }
}
