/*
 * Tutorial panel that shows one step object at a time. FindScriptsInScene calls callPasso2 on the
 * first item selection, and ItensManager calls closeAll on the first gold tap. A panel with
 * istutorialtap set switches the item selector to the start button at Start. Steps 1 to 4 each
 * hide the other three, while steps 5 and 6 each hide only the step before.
 */
using UnityEngine;


public class firstTutorial : MonoBehaviour
{
    ItensManager referenceIM;
    public GameObject passo1, passo2, passo3, passo4, passo5, passo6;
    public bool istutorialtap;

    void Start()
    {
        referenceIM = GameObject.Find("GameManager").GetComponent<ItensManager>();
        if (istutorialtap)
        {
            referenceIM.prepareForStart();
        }
    }

    
    void Update()
    {
        
    }

    public void closeAll()
    {
        // closeAll leaves passo5 and passo6 as they are.
        passo1.SetActive(false);
        passo2.SetActive(false);
        passo3.SetActive(false);
        passo4.SetActive(false);
    }

    public void callPasso1()
    {
        passo1.SetActive(true);
        passo2.SetActive(false);
        passo3.SetActive(false);
        passo4.SetActive(false);

    }
    public void callPasso2()
    {
        passo1.SetActive(false);
        passo2.SetActive(true);
        passo3.SetActive(false);
        passo4.SetActive(false);
    }

    public void callPasso3()
    {
        passo1.SetActive(false);
        passo2.SetActive(false);
        passo3.SetActive(true);
        passo4.SetActive(false);
    }

    public void callPasso4()
    {
        passo1.SetActive(false);
        passo2.SetActive(false);
        passo3.SetActive(false);
        passo4.SetActive(true);
    }

    public void callpasso5()
    {
        passo4.SetActive(false);
        passo5.SetActive(true);
    }

    public void callpasso6()
    {
        passo5.SetActive(false);
        passo6.SetActive(true);
    }

}
