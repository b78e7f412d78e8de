using UnityEngine;

public class LanguageSelection : MonoBehaviour {
	
	public GameObject allgui;
	/// <summary>
	/// Static so the choice carries into later scenes; English is used when no language was picked.
	/// </summary>
	public static string LANGUAGE = "en";
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void SelectEnglish() {
		LANGUAGE = "en";
		// Moving the buttons far away hides them while the intro loads.
		allgui.transform.position = Vector3.one*10;
		audio.Play();
		Application.LoadLevelAsync("Intro");
	}
	
	void SelectArabic() {
		LANGUAGE = "ar";
		allgui.transform.position = Vector3.one*10;
		audio.Play();		
		Application.LoadLevelAsync("Intro");
	}
}
