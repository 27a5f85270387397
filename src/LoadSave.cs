/*
 * Moves level markers onto their shown positions for each level the save data marks as reached.
 * Main copies the PlayerPrefs ints SavedLevel2 to SavedLevel13 into the levelReached fields. Every
 * frame, Update then compares each field with its own level number and, on a match, snaps lvlN
 * onto posN. The fields start at 0, so nothing moves until Main has filled them.
 */
using UnityEngine;

[System.Serializable]
public class LoadSave : UnityEngine.MonoBehaviour {

	public GameObject lvl2;
	public GameObject pos2;
	
	public GameObject lvl3;
	public GameObject pos3;
	
	public GameObject lvl4;
	public GameObject pos4;
	
	public GameObject lvl5;
	public GameObject pos5;
	
	public GameObject lvl6;
	public GameObject pos6;
	
	public GameObject lvl7;
	public GameObject pos7;
	
	public GameObject lvl8;
	public GameObject pos8;
	
	public GameObject lvl9;
	public GameObject pos9;
	
	public GameObject lvl10;
	public GameObject pos10;
	
	public GameObject lvl11;
	public GameObject pos11;
	
	public GameObject lvl12;
	public GameObject pos12;
	
	public GameObject lvl13;
	public GameObject pos13;
	
	/// <summary>
	/// Each holds the raw saved value, and only a value equal to the level's own number counts as
	/// reached: SavedLevel5 = 5 moves lvl5, while 1 or a missing key does not.
	/// </summary>
	public int levelReached2;
	public int levelReached3;
	public int levelReached4;
	public int levelReached5;
	public int levelReached6;
	public int levelReached7;
	public int levelReached8;
	public int levelReached9;
	public int levelReached10;
	public int levelReached11;
	public int levelReached12;
	public int levelReached13;
	
	
	// Update is called once per frame
	public void Update () {

		
		// Checked every frame, so a marker keeps snapping back to its target even if something
		// else moves it.
		if (levelReached2 == 2){
			lvl2.transform.position = pos2.transform.position;
		}
		
		if (levelReached3 == 3){
			lvl3.transform.position = pos3.transform.position;
		}
		
		if (levelReached4 == 4){
			lvl4.transform.position = pos4.transform.position;
		}
		
		if (levelReached5 == 5){
			lvl5.transform.position = pos5.transform.position;
		}
		
		if (levelReached6 == 6){
			lvl6.transform.position = pos6.transform.position;
		}
		
		if (levelReached7 == 7){
			lvl7.transform.position = pos7.transform.position;
		}
		
		if (levelReached8 == 8){
			lvl8.transform.position = pos8.transform.position;
		}
		
		if (levelReached9 == 9){
			lvl9.transform.position = pos9.transform.position;
		}
		
		if (levelReached10 == 10){
			lvl10.transform.position = pos10.transform.position;
		}
		
		if (levelReached11 == 11){
			lvl11.transform.position = pos11.transform.position;
		}
		
		if (levelReached12 == 12){
			lvl12.transform.position = pos12.transform.position;
		}
		
		if (levelReached13 == 13){
			lvl13.transform.position = pos13.transform.position;
		}
	
	}
	

	public void Main () {
		
		// GetInt yields 0 for a key that was never saved, which leaves that level's marker where
		// it is.
		levelReached2 = PlayerPrefs.GetInt ("SavedLevel2");
		levelReached3 = PlayerPrefs.GetInt ("SavedLevel3");
		levelReached4 = PlayerPrefs.GetInt ("SavedLevel4");
		levelReached5 = PlayerPrefs.GetInt ("SavedLevel5");
		levelReached6 = PlayerPrefs.GetInt ("SavedLevel6");
		levelReached7 = PlayerPrefs.GetInt ("SavedLevel7");
		levelReached8 = PlayerPrefs.GetInt ("SavedLevel8");
		levelReached9 = PlayerPrefs.GetInt ("SavedLevel9");
		levelReached10 = PlayerPrefs.GetInt ("SavedLevel10");
		levelReached11 = PlayerPrefs.GetInt ("SavedLevel11");
		levelReached12 = PlayerPrefs.GetInt ("SavedLevel12");
		levelReached13 = PlayerPrefs.GetInt ("SavedLevel13");
		
	}
}
