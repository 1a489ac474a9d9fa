using UnityEngine;
using Digicrafts.IAP.Pro.Core;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Digicrafts.IAP.Pro;

/// <summary>
/// This script is attached to the MainMenu scene, and controls all the logic behind the main menu, change of panels, IAP button action, and control the inventory.
/// </summary>
public class MainMenuManager : MonoBehaviour {

	/// <summary>
	///main menu container panel.
	/// </summary>
	public GameObject mainMenuPanel;

	/// <summary>
	///play scene selection level container panel.
	/// </summary>
	public GameObject selectionLevelPanel;

	/// <summary>
	///shop container panel.
	/// </summary>
	public GameObject inventoryPanel;

	/// <summary>
	///shop item description container panel.
	/// </summary>
	public GameObject descriptionObjectsPanel;

	/// <summary>
	///shop upgrade button container panel.
	/// </summary>
	public GameObject upgradeButtonObject;

	/// <summary>
	///shop buy button container panel.
	/// </summary>
	public GameObject buyButtonObject;

	/// <summary>
	///shop item capcity object.
	/// </summary>
	public GameObject capacityObject;

	/// <summary>
	///shop item time object.
	/// </summary>
	public GameObject timeObject;

	/// <summary>
	///shop control the options panel.
	/// </summary>
	public GameObject optionsPanel;

	/// <summary>
	///reset progress confirmation panel.
	/// </summary>
	public GameObject confirmationPanelForReset;

	/// <summary>
	///back to main menu button shop.
	/// </summary>
	public GameObject backButtonInventory;

	/// <summary>
	///back to level play with itens equiped button shop.
	/// </summary>
	public GameObject backButtonToLevelInventory;

	/// <summary>
	///back to main menu button description.
	/// </summary>
	public GameObject backButtonDescripttion;

	/// <summary>
	///back to level play with itens equiped button description.
	/// </summary>
	public GameObject backButtonToLevelDescription;

	/// <summary>
	///shop animation holder of ranks.
	/// </summary>
	public List <Sprite> LevelsIcon;

	/// <summary>
	///shop animation holder of ranks button Ex.:(New, 1a ,2.... etc.).
	/// </summary>
	public Image rankIcon;

	/// <summary>
	///purchase button scripts of the shop items.
	/// </summary>
	public List <purchaseButtonManager> scriptsPBM;

	/// <summary>
	///store gold holder in the shop.
	/// </summary>
	private Animator displayGold;

	/// <summary>
	///store gold amount.
	/// </summary>
	private IAPCurrency gold;

	/// <summary>
	///store item.
	/// </summary>
	private IAPInventory item;

	/// <summary>
	///ID of the original level played before joing the shop, used to reload the level after the player returns.
	/// </summary>
	[HideInInspector] public static  int levelPreviosToBack;

	/// <summary>
	///called before inventory and IAP systems is initialized.
	/// </summary>
	void Start () {
		// Runs first so a first launch goes to level1. LoadScene only takes effect at the end of
		// the frame, so the rest of Start still runs on this frame.
		checkFirstRun ();

		// GameObject.Find only finds active objects, so DisplayGold must be active when the scene
		// loads. After it is hidden here, this kept reference is the only way to show it again.
		displayGold = GameObject.Find("DisplayGold").GetComponent<Animator>();
		displayGold.gameObject.SetActive(false);
		
		gold = IAPInventoryManager.GetCurrency("gold");

		// callShop is static, so it survives the scene load from a level. It is cleared after use
		// so that a later menu load opens the normal main menu.
		if(callShop){
			showInventoryAfterLevel();
			callShop = false;
		}

	}

	/// <summary>
	///called every frame.
	/// </summary>
	void Update () {
	}

	/// <summary>
	///starting the level and verifying if it is locked.
	/// </summary>
	public void GotoSubLevel(IAPGameLevel level , int index){
		// The level list is zero-based and the scene names are one-based: index 0 loads "level1",
		// index 4 loads "level5".
		Debug.Log (level.levels [index].locked);
		if (level.levels [index].locked) {
			return;
		}
		Debug.Log (index.ToString());
		index++;
		SceneManager.LoadScene("level" + index.ToString());
	
	}

	/// <summary>
	///to call the level selection scene
	/// </summary>
	public void GotoGame (string name) {
		SceneManager.LoadScene(name);
	}

	/// <summary>
	///shows the level selection panel
	/// </summary>
	public void showSelectionLevelPanel(){
		// The shop may still be open when this is called, so it is hidden along with the main
		// menu, and so is its gold display.
		displayGold.gameObject.SetActive (false);
		audioManagerScript.playbuttonClickSound();
		inventoryPanel.SetActive (false);
		selectionLevelPanel.SetActive (true);
		mainMenuPanel.SetActive (false);

	}

	/// <summary>
	///shows the main menu panel
	/// </summary>
	public void showMainMenuPanel(){
		displayGold.gameObject.SetActive (false);
		audioManagerScript.playbuttonClickSound();
		inventoryPanel.SetActive (false);
		optionsPanel.SetActive (false);
		selectionLevelPanel.SetActive (false);
		mainMenuPanel.SetActive (true);
	}

	/// <summary>
	///shows the inventory/shop panel.
	/// </summary>
	public void showInventoryPanel(){

		displayGold.gameObject.SetActive (true);
		audioManagerScript.playbuttonClickSound();
		descriptionObjectsPanel.SetActive (false);
		selectionLevelPanel.SetActive (false);
		mainMenuPanel.SetActive (false);
		inventoryPanel.SetActive (true);
		// Refreshes every item's rank icon each time the shop opens, because purchases and
		// upgrades change the levels.
		updateIconsLevel ();
		backButtonInventory.SetActive (true);
		backButtonToLevelInventory.SetActive (false);
	}

	/// <summary>
	///shows the inventory in gamepley in case the player didn't have enough gold to complete the level, showing the items avaliable.
	/// </summary>
	public void showInventoryAfterLevel(){

		// The same as showInventoryPanel, but only the back-to-level buttons are shown, so the
		// player returns to the level stored in levelPreviosToBack.
		displayGold.gameObject.SetActive (true);
		audioManagerScript.playbuttonClickSound();
		descriptionObjectsPanel.SetActive (false);
		selectionLevelPanel.SetActive (false);
		mainMenuPanel.SetActive (false);
		inventoryPanel.SetActive (true);
		updateIconsLevel ();
		backButtonInventory.SetActive (false);
		backButtonToLevelInventory.SetActive (true);
		backButtonDescripttion.SetActive (false);
		backButtonToLevelDescription.SetActive (true);
	}

	/// <summary>
    /// looks up for the item description in the shop.
    /// </summary>
	public void showDescriptionObject(){
		audioManagerScript.playbuttonClickSound();
		// Needs item, which is set in showDescriptionObjectPanel, so it must not run first. Each
		// child's name must equal an item uid. Only the matching text stays active; all others are
		// hidden.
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
    /// shows the options panel.
    /// </summary>
	public void showOptionsPanel(){
		audioManagerScript.playbuttonClickSound();
		mainMenuPanel.SetActive (false);
		optionsPanel.SetActive (true);
	}

	/// <summary>
    /// Shows the item description in the shop, such item capacity, timer of charge and rank Ex.:(New, 1a ,2.... etc.).
    /// </summary>
	public void showDescriptionObjectPanel(string nameUid){
		audioManagerScript.playbuttonClickSound();
		// The chosen item is kept in a field so the buy and upgrade buttons act on the item shown.
		item = IAPInventoryManager.GetInventory(nameUid);
		// The panel is activated before propertiesUpdate, because the GameObject.Find calls there
		// cannot see texts inside an inactive panel.
		descriptionObjectsPanel.SetActive (true);
		GameObject.Find ("iconObject").GetComponent<Image> ().sprite = item.icon;
		GameObject.Find ("textNameObject").GetComponent<Text> ().text = item.title;
		propertiesUpdate ();
		showDescriptionObject ();

		// Amount 0 means the item is not owned yet, so only the buy button and its price are
		// shown.
		if (item.amount == 0) {
			upgradeButtonObject.SetActive(false);
			buyButtonObject.SetActive(true);
			GameObject.Find("priceText").GetComponent<Text>().text = item.price.ToString();
		} else {
			// SetLevel 3 is the top rank, so no upgrade button is shown there.
			if(item.properties["SetLevel"].value == 3){
				upgradeButtonObject.SetActive(false);
			}else{
				upgradeButtonObject.SetActive(true);
			}
			buyButtonObject.SetActive(false);
		}

		
	}

	/// <summary>
    /// Verifies if it is the fisrt run of this game.
    /// </summary>
	public void checkFirstRun(){
		
		// The default of 1 makes a missing key count as a first run. The key can be written after
		// LoadScene because the load is deferred.
		if(PlayerPrefs.GetInt("FIRSTTIMEOPENING",1)==1){
			Debug.Log("First Time Opening");
			SceneManager.LoadScene("level1");
			PlayerPrefs.SetInt("FIRSTTIMEOPENING", 0);
			return;
		}
		Debug.Log("NOT First Time Opening");
	}
	
	/// <summary>
    /// Updates the properties of the item description in the shop.
    /// </summary>
	public void propertiesUpdate(){
		
		
		// These are looked up again on every call. GameObject.Find returns null for inactive
		// objects, so these texts must be active when this runs.
		capacityObject = GameObject.Find("CapacityText");
		timeObject = GameObject.Find("TimeText");
		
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
		
		// SetLevel 1 shows the price to reach level 2, and 2 shows the price for level 3. Any
		// other value leaves the upgrade button as it is.
		switch (item.properties ["SetLevel"].value) {
		case 1:
			upgradeButtonObject.SetActive(true);
			GameObject.Find("UpgradeCost").GetComponent<Text>().text = item.properties["PRICELEVEL2"].value.ToString();
			break;
		case 2:
			upgradeButtonObject.SetActive(true);
			GameObject.Find("UpgradeCost").GetComponent<Text>().text = item.properties["PRICELEVEL3"].value.ToString();
			break;
		case 3:
			upgradeButtonObject.SetActive(false);
			break;
		}
		
		if(item.amount == 0){
			rankIcon.gameObject.SetActive(false);
		}else{
			rankIcon.gameObject.SetActive(true);
			// LevelsIcon is indexed directly by SetLevel, so it needs at least four entries, for 0
			// to 3.
			rankIcon.sprite = LevelsIcon[item.properties ["SetLevel"].value];
			
		}
		// The sprite is set even when the icon is hidden, so an unowned item still gets the icon
		// for its level.
		rankIcon.sprite = LevelsIcon[item.properties ["SetLevel"].value];
	}

	/// <summary>
    /// Starting the routine to check if the gold is enought to purchase the item, after that we need to lock the item in playerprefs to not repeat the unlock animantion.
    /// </summary>
	public void checkPurchaseGold(){	
		// Buying sets the amount from 0 to 1. On the next opening the description then shows the
		// upgrade button instead of buy.
		if (gold.amount >= item.price) {
			gold.Consume(item.price, false);
			item.Refill(1,false);
			updateIconsLevel();
			upgradeButtonObject.SetActive(true);
			buyButtonObject.SetActive(false);
			rankIcon.gameObject.SetActive(true);
			rankIcon.GetComponent<Animator>().SetTrigger("active");
			GameObject.Find("CointAnimation").GetComponent<Animator>().SetTrigger("active");
			audioManagerScript.playPurchaseSound();
		}else{
			audioManagerScript.playAcessDenied();
			displayGold.SetTrigger("active");
		}
		
	}

	/// <summary>
    /// In menu upgrade bar button function, triggering inventory upgrade by the current level of the item (Ex.:NEW, 1a, 2a, 3a).
    /// </summary>
	public void upgradeButton(){
		// An upgrade is only possible from level 1 or 2. Level 3, or too little gold, falls
		// through to the denied sound and the gold display animation.
		if(item.properties["SetLevel"].value == 1 && item.properties["PRICELEVEL2"].value <= gold.amount){
			audioManagerScript.playPurchaseSound();
			gold.Consume(item.properties["PRICELEVEL2"].value, false);
			item.SetPropertyValue("SetLevel", item.GetPropertyValue("SetLevel")+1);
			// The stats must be raised before propertiesUpdate, so the panel shows the new values
			// and the next upgrade price.
			propertiesUpgradeUpdate();
			propertiesUpdate();
			GameObject.Find ("RankIcon").GetComponent<Animator> ().SetTrigger ("active");
			GameObject.Find ("CointAnimation").GetComponent<Animator> ().SetTrigger ("active");
		}else if(item.properties["SetLevel"].value == 2 && item.properties["PRICELEVEL3"].value <= gold.amount){
			audioManagerScript.playPurchaseSound();
			gold.Consume(item.properties["PRICELEVEL3"].value, false);
			item.SetPropertyValue("SetLevel", item.GetPropertyValue("SetLevel")+1);
			propertiesUpgradeUpdate();
			propertiesUpdate();
			GameObject.Find ("RankIcon").GetComponent<Animator> ().SetTrigger ("active");
			GameObject.Find ("CointAnimation").GetComponent<Animator> ().SetTrigger ("active");
		}else{
			audioManagerScript.playAcessDenied();
			displayGold.SetTrigger("active");
		}
	}

	/// <summary>
    /// Updating the properties elements of the inventory in preferneces.
    /// </summary>
	public void propertiesUpgradeUpdate(){
		if(item.properties.ContainsKey("Capacity")){
			// Each upgrade adds the step value. For example, Capacity 5 with CapacityUp 2 becomes
			// 7, and then 9 after the next upgrade.
			item.SetPropertyValue("Capacity",item.GetPropertyValue("Capacity")+item.GetPropertyValue("CapacityUp"));
		}
		
		if(item.properties.ContainsKey("Time")){
			item.SetPropertyValue("Time",item.GetPropertyValue("Time")+item.GetPropertyValue("TimeUp"));
		}
		
	}

	/// <summary>
    /// update the item icon levels in the shop.
    /// </summary>
	public void updateIconsLevel(){
		foreach (purchaseButtonManager script in scriptsPBM) {
			script.levelUpdateIcon(); 
		}
	}

	/// <summary>
    /// Opens facebook of the studio in the shop.
    /// </summary>
	public void FacebookButton(){
		Application.OpenURL("https://social.example/studio-page/");
	}

	/// <summary>
    /// Opens the reset confirmation panel.
    /// </summary>
	public void showConfirmationPanelForReset(){
		confirmationPanelForReset.SetActive(true);
	}

	/// <summary>
    /// reset preferences/progress function.
    /// </summary>
	public void resetPrefsButton(){
		// This also deletes FIRSTTIMEOPENING, so the next launch counts as a first run and starts
		// at level1.
		PlayerPrefs.DeleteAll ();
		Application.Quit();
	}
	
	/// <summary>
    /// back to level button function, this script set this index the function is called.
    /// </summary>
	public void backButtonToLevel(){
		// This loads by build index rather than by scene name, so the index must follow the Build
		// Settings order.
		SceneManager.LoadScene(levelPreviosToBack);
	}

	/// <summary>
	///set when the shop must be opened after a level, with the back to level buttons.
	/// </summary>
	[HideInInspector] public static bool callShop = false;

}
