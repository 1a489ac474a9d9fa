using UnityEngine;
using System.IO;		//Read Files
using System.Collections.Generic;

public class MultiLanguage : MonoBehaviour {

	/// <summary>
    /// Whole text list geenrated from the json file plugged in the script.
    /// </summary>
	private Texts actualLanguage;

	/// <summary>
    /// Builds a clean text list and logs it as json, then loads the english texts from the json file, called before Start.
    /// </summary>
	void Awake(){
		
		
		// This is a path relative to the working directory, which is the project root when running
		// in the editor.
		string pathOfJsonFile = "Assets/Languages/english.json";
		Texts clean = new Texts();
		// Builds 101 placeholder keys, Text0 to Text100, that are only logged. The texts actually
		// used come from the file read below.
		for (int i = 0; i <= 100; i++) {
			clean.indexText.Add("Text" + i.ToString());		
		}
		string json = JsonUtility.ToJson(clean);
		Debug.Log(json);
		Texts cleanestOfTheClean = JsonUtility.FromJson<Texts>(json);
		Debug.Log(cleanestOfTheClean.indexText[0]);
		
		StreamReader reader = new StreamReader (pathOfJsonFile);
		string stringJson = reader.ReadToEnd();
		reader.Close();
		actualLanguage = JsonUtility.FromJson<Texts> (stringJson);

		Debug.Log (actualLanguage.indexText [1]);
	}

	void Start () {

	}
		
	/// <summary>
    /// Returns the text at the given index of the loaded language.
    /// </summary>
	public string getText (int textIndex) {
		// The index must be below the number of entries in the file, or the list access throws.
		return actualLanguage.indexText [textIndex];
	}

	/// <summary>
    /// Class used to set the propertis inside the json file, and the master class hold a list os strings to fill the whole game text.
    /// </summary>
	public class Texts
	{
		/// <summary>
		/// The field must be public for JsonUtility to fill it, and the JSON key must be
		/// "indexText".
		/// </summary>
		public List<string> indexText = new List<string>();
	}
}
