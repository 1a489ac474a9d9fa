using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Digicrafts.IAP.Pro;
using Digicrafts.IAP.Pro.Core;


/// <summary>
/// This script is attached to the LEVEL scene, and controls all the logic behind the whole level GUI, panels and the IAP inventory after level, and the currency rewards.
/// </summary>
public class MenuManager : MonoBehaviour {

	/// <summary>
    /// List of sprites of the stars.sprites
    /// </summary>
	public List<Sprite> starsSprites;

	/// <summary>
    /// Image of the stars icon's.
    /// </summary>
	private Image stars;

	/// <summary>
    /// Item description panel object.
    /// </summary>
	private GameObject panelDescripttion;

	/// <summary>
    /// Game over panel object.
    /// </summary>
	private GameObject panelGameOver;

	/// <summary>
    /// Game won panel object.
    /// </summary>
	private GameObject panelGameWins;

	/// <summary>
    /// currency displays object.
    /// </summary>
	private GameObject displayCurrencys;

	/// <summary>
    /// Shows the current level of the item.
    /// </summary>
	public List<Sprite> LevelsIcon;

	/// <summary>
    /// Image.
    /// </summary>
	private Image rankIcon;

	/// <summary>
    /// Text of the gold to collect object.
    /// </summary>
	public Text collectGoldNumber;

	/// <summary>
    /// Gold reward for gamepaly for the first star.
    /// </summary>
	public int recompensa;

	/// <summary>
    /// Gold reward for gamepaly for the second star.
    /// </summary>
	private int recompensaTwoStars;

	/// <summary>
    /// Gold reward for gamepaly for the third star.
    /// </summary>
	private int recompensaThreeStar;

	/// <summary>
    /// fix objective gold for the first star.
    /// </summary>
	public int objectiveGold=0;

	/// <summary>
    /// fix objective gold for the second star.
    /// </summary>
	public int twoStarGold=0;

	/// <summary>
    /// fix objective gold for the third star.
    /// </summary>
	public int threeStarGold=0;

	/// <summary>
    /// Reference to the gameplay script manager.
    /// </summary>
	public GameplayManager referenceGM;

	/// <summary>
    /// reference to the coin generator script.
    /// </summary>
	public GenerateCoinsScript referenceGCS;

	/// <summary>
    /// level index in IAP.
    /// </summary>
	public int setLevelIndexIAP;

	/// <summary>
    /// Level class in IAP level manager class with the property stars loaded.
    /// </summary>
	private IAPGameLevel lvl;

	/// <summary>
    /// Item reference to showed item in the level inventory.
    /// </summary>
	private IAPInventory item;

	/// <summary>
    /// Gold reference.
    /// </summary>
	private IAPCurrency coin;

	/// <summary>
    /// tutorial trigger.
    /// </summary>
	private int lembrete1;

	/// <summary>
    /// capacity properties 
    /// </summary>
	private GameObject capacityObject;

	/// <summary>
    /// time properties 
    /// </summary>
	private GameObject timeObject;
	
	/// <summary>
    /// called before inventory and IAP systems is initialized.
    /// </summary>
	void Awake () {

		// GameObject.Find only sees active objects, so these panels must be active when the scene
		// loads. They are hidden right after, and the stored references are what show them later.
		stars = GameObject.Find("StarsIcon").GetComponent<Image>();
		panelGameOver = GameObject.Find("PanelGameOver");
		panelGameWins = GameObject.Find("PanelGameWins");
		panelDescripttion = GameObject.Find("PanelDescriptionsObjects");
		displayCurrencys = GameObject.Find("DisplaysCurrencys");
		rankIcon = GameObject.Find("RankIcon").GetComponent<Image>();


		panelGameOver.SetActive(false);
		panelGameWins.SetActive(false);
		panelDescripttion.SetActive(false);
		displayCurrencys.SetActive(false);

	}

	/// <summary>
    /// called before inventory and IAP systems is initialized.
    /// </summary>
	void Start () {
		// Integer division: recompensa 100 gives 10 for two stars and 20 for three stars.
		// Recompensa 15 gives 1 and 2, and anything below 10 gives 0 for both.
		recompensaTwoStars=recompensa/10;
		recompensaThreeStar=recompensa/10*2;
		coin = IAPInventoryManager.GetCurrency("gold");
		collectGoldNumber = GameObject.Find("NumberCollectObjectiveGoldFix").GetComponent<Text>();
		referenceGCS = GameObject.Find("SpawnObjects").GetComponent<GenerateCoinsScript>();
		collectGoldNumber.text = objectiveGold.ToString();
		lvl = IAPInventoryManager.GetGameLevel("game_pack_1");

	}

	/// <summary>
    /// Called every frame during level time.
    /// </summary>
	void Update () {

	}

	/// <summary>
    /// Shows the final panel with the results after the end of the level time.
    /// </summary>
	public void showFinalPanel(){
		// Reaching objectiveGold counts as a win. Anything less shows the game over panel with the
		// gold needed for each star.
		if(referenceGM.goldCollected >= objectiveGold){
			
			panelGameWins.gameObject.SetActive(true);
			
			GameObject.Find("RestartButton").SetActive(true);
			GameObject.Find("NumberCollectObjectiveGold").GetComponent<Text>().text = objectiveGold.ToString();
			GameObject.Find("GoldText").GetComponent<Text>().text = referenceGM.goldCollected.ToString();
			GameObject.Find("TotalGoldText").GetComponent<Text>().text = referenceGCS.getQntGold.ToString();
			// The level shown to the player is one-based: index 0 is shown as "Level 1".
			GameObject.Find("LevelNumberText").GetComponent<Text>().text = "Level " + (setLevelIndexIAP+1).ToString();
			audioManagerScript.playPanelWins();

			displayCurrencys.SetActive(true);

			// Rewards are given before the next level is unlocked. Index + 1 is the next level in
			// the zero-based list.
			refill();
			lvl.UnlockLevel(setLevelIndexIAP + 1);
		}else{
			
			panelGameOver.gameObject.SetActive(true);
			
			GameObject.Find("RestartButton").SetActive(true);
			GameObject.Find("NumberCollectObjectiveGold").GetComponent<Text>().text = objectiveGold.ToString();
			GameObject.Find("GoldText").GetComponent<Text>().text = referenceGM.goldCollected.ToString();
			GameObject.Find("TotalGoldText").GetComponent<Text>().text = referenceGCS.getQntGold.ToString();
			GameObject.Find("LevelNumberText").GetComponent<Text>().text = "Level " + (setLevelIndexIAP+1).ToString();
			
			audioManagerScript.playPanelLose();
			analyzeManagerScript.checkCountLose();

			GameObject.Find("numberGoldStar1").GetComponent<Text>().text = objectiveGold.ToString();
			GameObject.Find("numberGoldStar2").GetComponent<Text>().text = twoStarGold.ToString();
			GameObject.Find("numberGoldStar3").GetComponent<Text>().text = threeStarGold.ToString();
		}
		
		
	}	

	/// <summary>
    /// Restarting the level, called when a player lose and the restart button is called.
    /// </summary>
	public void restart(){
		
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		
	}

	/// <summary>
    /// Loads the main menu called when a player wins or lose and back to menu button is called.
    /// </summary>
	public void loadMenu(){
		audioManagerScript.playbuttonClickSound();
		SceneManager.LoadScene("MainMenu");
		
	}
	
	/// <summary>
    /// Loads the next level from the advance level button, if the player win the game the button will load the main menu.
    /// </summary>
	public void advanceLevel(){
		// Index 49 is treated as the last level. Otherwise the next scene is "Level" + (index +
		// 2), so index 0 loads Level2.
		if(setLevelIndexIAP == 49){
			loadMenu();
			return;
		}
		audioManagerScript.playbuttonClickSound();
		SceneManager.LoadScene("Level" + (setLevelIndexIAP + 2).ToString());
	}

	/// <summary>
    /// Set number of stars in the main menu level grid.
    /// </summary>
	public void setStarsLevel(int starsIndex){
		// Stores the star count for this level's index, and the reward logic below reads it back.
		lvl.SetPropertyValue("star", setLevelIndexIAP , starsIndex);
	}

	/// <summary>
    /// Set the amount of star of the follow level, refilling the currency gold in the shop to spend, set by the designer.
    /// </summary>
	public void setStars(){

		// The tiers assume objectiveGold < twoStarGold < threeStarGold. Gold is only paid when the
		// stored stars rise, and only the difference is paid. For example, with recompensa 100,
		// going from 1 stored star to 3 pays 20 + 10 = 30, and going from 0 to 3 pays 130. Stored
		// stars are never lowered.
		if (referenceGM.goldCollected >= objectiveGold && referenceGM.goldCollected < twoStarGold) {
			stars.sprite = starsSprites[1];
			GameObject.Find("numberGoldStar1").GetComponent<Text>().text = string.Empty;
			GameObject.Find("numberGoldStar2").GetComponent<Text>().text = twoStarGold.ToString();
			GameObject.Find("numberGoldStar3").GetComponent<Text>().text = threeStarGold.ToString();
			if(lvl.GetPropertyValue("star",setLevelIndexIAP) < 1){
				setStarsLevel(1);
				coin.Refill (recompensa,false);
				GameObject.Find("CoinConversionResultText").GetComponent<Text>().text = recompensa.ToString();
			}
						
		} else if (referenceGM.goldCollected >= twoStarGold && referenceGM.goldCollected < threeStarGold) {
			stars.sprite = starsSprites[2];
			GameObject.Find("numberGoldStar1").GetComponent<Text>().text = string.Empty;
			GameObject.Find("numberGoldStar2").GetComponent<Text>().text = string.Empty;
			GameObject.Find("numberGoldStar3").GetComponent<Text>().text = threeStarGold.ToString();
			if(lvl.GetPropertyValue("star",setLevelIndexIAP) < 2){
				if(lvl.GetPropertyValue("star",setLevelIndexIAP) == 1){
					coin.Refill(recompensaTwoStars,false);
					GameObject.Find("CoinConversionResultText").GetComponent<Text>().text = recompensaTwoStars.ToString();
				}else{
					coin.Refill(recompensa + recompensaTwoStars,false);
					GameObject.Find("CoinConversionResultText").GetComponent<Text>().text = (recompensa +recompensaTwoStars).ToString();
				}

				setStarsLevel(2);
			}
			

		} else if (referenceGM.goldCollected >= threeStarGold) {
			stars.sprite = starsSprites[3];
			GameObject.Find("numberGoldStar1").GetComponent<Text>().text = string.Empty;
			GameObject.Find("numberGoldStar2").GetComponent<Text>().text = string.Empty;
			GameObject.Find("numberGoldStar3").GetComponent<Text>().text = string.Empty;
			if(lvl.GetPropertyValue("star",setLevelIndexIAP) < 3){
				if(lvl.GetPropertyValue("star",setLevelIndexIAP) == 1){
					coin.Refill(recompensaThreeStar+recompensaTwoStars,false);
					GameObject.Find("CoinConversionResultText").GetComponent<Text>().text = (recompensaThreeStar+recompensaTwoStars).ToString();
				}else if(lvl.GetPropertyValue("star",setLevelIndexIAP) == 2){
					coin.Refill(recompensaThreeStar,false);
					GameObject.Find("CoinConversionResultText").GetComponent<Text>().text = recompensaThreeStar.ToString();
				}else{
					coin.Refill(recompensa + recompensaTwoStars + recompensaThreeStar,false);
					GameObject.Find("CoinConversionResultText").GetComponent<Text>().text = (recompensa +recompensaTwoStars + recompensaThreeStar).ToString();
				}
				setStarsLevel(3);

			}
		}
		
	}

	/// <summary>
    /// Shows the item description in the inventory.
    /// </summary>
	public void showDescriptionObjectPanel(string nameUid){
		audioManagerScript.playbuttonClickSound();
		item = IAPInventoryManager.GetInventory(nameUid);
		panelDescripttion.SetActive (true);
		GameObject.Find ("iconObject").GetComponent<Image> ().sprite = item.icon;
		GameObject.Find ("textNameObject").GetComponent<Text> ().text = item.title;

		// The reminder plays at most once per scene load, since lembrete1 starts again at 0. It
		// only plays for items below the top rank and from the fourth level on, where the index is
		// 3 or more.
		if(item.properties["SetLevel"].value<3 && lembrete1 == 0 && setLevelIndexIAP + 1 > 3){
			GameObject.Find("Lembrete1").GetComponent<Animator>().SetTrigger("active");
			lembrete1++;
		}
		

		propertiesUpdate ();
		showDescriptionObject ();

	}

	/// <summary>
    /// update the item properties for the item description in the inventory.
    /// </summary>
	public void propertiesUpdate(){
		capacityObject = GameObject.Find("CapacityTextD");
		timeObject = GameObject.Find("TimeTextD");
		
		if(item.properties.ContainsKey("Capacity")){
			capacityObject.GetComponent<Text>().enabled = true;
			GameObject.Find("NumberCapacityText").GetComponent<Text>().enabled = true;
			GameObject.Find("NumberCapacityText").GetComponent<Text>().text = item.properties["Capacity"].value.ToString();
		}else{
			capacityObject.GetComponent<Text>().enabled = false;
			GameObject.Find("NumberCapacityText").GetComponent<Text>().enabled = false;
		}
		
		if(item.properties.ContainsKey("Time")){
			timeObject.GetComponent<Text>().enabled = true;
			GameObject.Find("NumberTimeText").GetComponent<Text>().enabled = true;
			GameObject.Find("NumberTimeText").GetComponent<Text>().text = item.properties["Time"].value.ToString() + "s";
		}else{
			timeObject.GetComponent<Text>().enabled = false;
			GameObject.Find("NumberTimeText").GetComponent<Text>().enabled = false;
		}

		// The icon is indexed directly by SetLevel, so LevelsIcon needs entries for 0 to 3.
		rankIcon.sprite = LevelsIcon[item.properties ["SetLevel"].value];

	}
	
	/// <summary>
    /// open a specific item text description in the inventory.
    /// </summary>
	public void showDescriptionObject(){
		audioManagerScript.playbuttonClickSound();
		foreach (Transform child in GameObject.Find("DescriptionsTexts").GetComponent<Transform>())
		{
			if (item.uid == child.gameObject.name) {
				child.gameObject.SetActive(true);
			}else{
				child.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
    /// Grants the replay reward when the level already has stars, then sets the stars and unlocks the gold currency.
    /// </summary>
	private void refill () {
		// Runs before setStars, so this check sees the stars stored before this play. If the stars
		// improve, setStars overwrites the result text.
		if(lvl.GetPropertyValue("star",setLevelIndexIAP) != 0){
			GameObject.Find("CoinConversionResultText").GetComponent<Text>().text = (recompensaTwoStars/2).ToString();	
			coin.Refill(recompensaTwoStars/2,false);
		}
		setStars();
		// The gold currency is unlocked on every win, after the rewards are added.
		coin.Unlock(false);
	
	}

	
}
