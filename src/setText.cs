/*
 * At Start, fills this object's Text with the MultiLanguage entry numbered textANumber from the
 * TestLanguage object.
 */
using UnityEngine;
using UnityEngine.UI;

public class setText : MonoBehaviour
{
    MultiLanguage referenceML;
    public int textANumber;


    void Start()
    {
        referenceML = GameObject.Find("TestLanguage").gameObject.GetComponent<MultiLanguage>();
        gameObject.GetComponent<Text>().text = referenceML.getText(textANumber);
    }

    void Update()
    {

    }
}
