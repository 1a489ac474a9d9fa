using UnityEngine;
using Digicrafts.IAP.Pro;
using Digicrafts.IAP.Pro.Core;
using Digicrafts.IAP.Pro.UI;
using Digicrafts.IAP.Pro.Core.Unity;

/// <summary>
/// Collector item that takes gold, terrain and diamonds until it holds its inventory "Capacity".
/// </summary>
public class pegadorDeCoisasScript : MonoBehaviour
{
    private IAPInventory item;
    private IAPProperty items;
    public int capacity;
    private int depCapacity;
    Animator animator; //Animador

    public Transform endline; //referencia pra endline

    public ParticleSystem particleCoin; //efeito de quando coleta uma moeda

    public GenerateCoinsScript referenceGCS;
    public MenuManager referenceMM;
    public GameplayManager referenceGM;

    public bool checkFull;
    public string nameUid;

    /// <summary>
    /// Capacity is read in Awake, so nameUid must already be set on the prefab.
    /// </summary>
    private void Awake()
    {
        
        item = IAPInventoryManager.GetInventory(nameUid);

        capacity = item.properties["Capacity"].value;

    }

    void Start()
    {
       

        referenceGCS = GameObject.Find("SpawnObjects").GetComponent<GenerateCoinsScript>();
        referenceMM = GameObject.Find("GameManager").GetComponent<MenuManager>();
        referenceGM = GameObject.Find("GameManager").GetComponent<GameplayManager>();

        endline = GameObject.Find("EndlineForObjects").GetComponent<Transform>();
        particleCoin.Pause();
        if (gameObject.GetComponent<Animator>() != null)
        {
            animator = gameObject.GetComponent<Animator>();//sprite animator
        }
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collision) //entrada na area do balaio
    {
        checkColision(collision);
    }

    void checkColision(Collider2D collision) {

        if (collision.tag == "Gold" || collision.tag == "Terrain" || collision.tag == "Diamond") //Se tocar em objeto com tag "gold", "terrain" ou "diamond"
        {

            // depCapacity counts every object taken, gold or not; once it reaches capacity nothing
            // more is counted.
            if (depCapacity < capacity) //se capacidade atual menor q limite faça abaixo
            {
                depCapacity++;
                if (collision.tag == "Gold") { //se o objeto q entrar na zona for "moeda"

                    animatorBalaio(); //tocar animação
                    particleCoin.Play(); //damos play no efeito de coletado
                    referenceGM.goldCollected++;

                    
                    // The remaining-gold label never goes below 0.
                    if(referenceMM.objectiveGold - referenceGM.goldCollected > 0)
                    {
                        referenceMM.collectGoldNumber.text = (referenceMM.objectiveGold - referenceGM.goldCollected).ToString();
                    }else{
                        referenceMM.collectGoldNumber.text = "0";
                    }

                    referenceGCS.checkCountObjects();
                    referenceGCS.startGold++;
                    // The first half of qntGold (integer division, e.g. 7 gives 3) is sent back to
                    // the endline to fall again; the rest are deactivated.
                    if (referenceGCS.startGold <= referenceGCS.qntGold/2)
                    {
                        collision.transform.position = endline.position; //pega objeto overlaped e muda posição dele
                    }
                    else
                    {
                        collision.gameObject.SetActive(false); //desative objeto overlaped
                    }
                }
                else if (collision.tag == "Terrain")
                {
                    animatorBalaio(); //tocar animação
                    referenceGCS.startTerrain++;
                    if (referenceGCS.startTerrain <= referenceGCS.qntTerrain / 2)
                    {
                        collision.transform.position = endline.position; //pega objeto overlaped e muda posição dele
                    }
                    else
                    {
                        // Terrain is moved far off-screen before being deactivated.
                        collision.gameObject.transform.position = new Vector3(999f, 999f, 999f);
                        collision.gameObject.SetActive(false); //desative objeto overlaped
                    }
                }else if (collision.tag == "Diamond")
                {
                    // Diamonds fill capacity but only trigger a count check; they are not moved.
                    referenceGCS.checkCountObjects();
                }
            }
            else
            {

                // When full, an "Effector" child, if it is the first child, is turned off.
                if(gameObject.transform.GetChild(0).name == "Effector"){
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }

                animatorBalaioFull(); //tocar animação
            }
        }
    }
    

    /// <summary>
    /// The Animator check covers collectors that have no Animator.
    /// </summary>
    public void animatorBalaio() { //metodo para animator chamar
        if (gameObject.GetComponent<Animator>() != null)
        {
            animator.SetTrigger("activate");
        }
        
    }
    public void animatorBalaioFull()
    { //metodo para animator chamar
        if (gameObject.GetComponent<Animator>() != null)
        {
            animator.SetTrigger("isFull");
        }
       
    }



}
