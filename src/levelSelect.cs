/*
 * Sets up a selection scene: Start hides the level list and dashboard, LoadLvl shows training
 * levels not yet marked done in PlayerPrefs, and InitBus keeps only the chosen bus, placed at its
 * matching position.
 */
using UnityEngine;

[System.Serializable]
public class levelSelect : MonoBehaviour {

	public GameObject levels;
	public  GameObject[] SelectedBuses;	
	public GameObject[] trainingLevels;
	public GameObject dashBoard;

	public GameObject SelectedBus;
	public Transform[] BusPositions;
	public int lvlnum;

	void Start () {
		lvlnum = 0;
		levels.SetActive (false);
		dashBoard.SetActive (false); 
	}
	void LoadLvl()
	{
		for(int i=0;i<trainingLevels.Length;i++)
		{
			// Keys are one-based, so trainingLevels[0] checks TL_1; any stored value other than 1
			// shows the level.
			if (PlayerPrefs.GetInt ("TL_" + (i + 1)) != 1) {
				trainingLevels [i].SetActive (true);
				print (" main yaha hun yaha hun yaha hun yahaaaaaan!!");
				dashBoard.SetActive(false);
			} 
		}
	}
	void InitBus()
	{
		int num = PlayerPrefs.GetInt("SelectedBus");
		for (int i = 0; i < SelectedBuses.Length; i++) {
			if (i == num) {
				SelectedBuses [i].SetActive (true);
				SelectedBus = SelectedBuses [i];
				SelectedBus.transform.position = BusPositions [i].position;
				SelectedBus.transform.rotation = BusPositions [i].rotation;
			} else {
				// Unchosen buses are destroyed and their slots cleared, leaving SelectedBus as the
				// only one kept.
				Destroy (SelectedBuses [i]);
				SelectedBuses [i] = null;
			}
		}
	}
}
