/*
 * Drives a gun selection screen that shows one of four gun models at a time and stores the choice
 * under Gunslect in PlayerPrefs. GunNext and GunPrevious step curentgun within 1 to 4 and call
 * gunlselections. That method checks the levelunlock keys written when levels are won, then shows
 * either the play button or the locked play button with its message. GamePlayScene loads the
 * gameplay scene, and the lock panel methods show and hide an explanation panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
 using UnityEngine.UI;

public class GunSlection : MonoBehaviour {

	public GameObject[] Guns;
	public GameObject GunLockImage;
	public GameObject playbtn;
	public GameObject LockPanel;
	public GameObject LockPlayBtn;
	public GameObject HideBtnLockPnl;
	public GameObject loadingPanel;
	public Text Guninfo;
	/// <summary>
	/// curentgun stays within 1 to totalgun, so Guns must hold at least four entries.
	/// </summary>
	private int totalgun = 4;
	private int curentgun = 1;

	void Start () {
		LockPanel.SetActive (false);
		loadingPanel.SetActive (false);
		HideBtnLockPnl.SetActive (false);
	}


	/// <summary>
	/// The choice is saved even when the gun is locked; only the buttons shown differ. Gun 1 never
	/// locks, while guns 2, 3 and 4 need levels 1, 4 and 7 won, since winning level n sets
	/// levelunlock for n+1.
	/// </summary>
	public void gunlselections (int GunNum) {
		switch (GunNum) {

		case 1:
			Guns [0].SetActive (true);
			Guns [1].SetActive (false);
			Guns [2].SetActive (false);
			Guns [3].SetActive (false);
			GunLockImage.SetActive (false);
		
			PlayerPrefs.SetInt ("Gunslect",1);
			playbtn.SetActive (true);
			LockPlayBtn.SetActive (false);
			break;

		case 2:
			Guns [0].SetActive (false);
			Guns [1].SetActive (true);
			Guns [2].SetActive (false);
			Guns [3].SetActive (false);

			PlayerPrefs.SetInt ("Gunslect",2);
			if (PlayerPrefs.GetInt ("levelunlock2") == 1) {
				playbtn.SetActive (true);
				LockPlayBtn.SetActive (false);
				GunLockImage.SetActive (false);
			} else {
				GunLockImage.SetActive (true);
				playbtn.SetActive (false);
		
				LockPlayBtn.SetActive (true);
				Guninfo.text="Complete First '2' Mission to Unlock";
			}
			break;

		case 3:
			Guns [0].SetActive (false);
			Guns [1].SetActive (false);
			Guns [2].SetActive (true);
			Guns [3].SetActive (false);
		
			PlayerPrefs.SetInt ("Gunslect",3);
			if (PlayerPrefs.GetInt ("levelunlock5") == 1) {
				playbtn.SetActive (true);
				LockPlayBtn.SetActive (false);
				GunLockImage.SetActive (false);
			} else {
				GunLockImage.SetActive (true);
				LockPlayBtn.SetActive (true);
				playbtn.SetActive (false);
				Guninfo.text="Complete First '5' Mission to Unlock";
			}
			break;
		case 4:
			Guns [0].SetActive (false);
			Guns [1].SetActive (false);
			Guns [2].SetActive (false);
			Guns [3].SetActive (true);
		
			PlayerPrefs.SetInt ("Gunslect",4);
			if (PlayerPrefs.GetInt ("levelunlock8") == 1) {
				playbtn.SetActive (true);
				LockPlayBtn.SetActive (false);
				GunLockImage.SetActive (false);
			} else {
				GunLockImage.SetActive (true);
				playbtn.SetActive (false);
				LockPlayBtn.SetActive (true);
				Guninfo.text="Complete First '8' Mission to Unlock";
			}
			break;

		}
	}

	public void GunNext()
	{
		// At either end the index stays the same but the selection is still reapplied, e.g.
		// pressing next on gun 4 refreshes gun 4.
		if (curentgun < totalgun) {
			curentgun++;
			gunlselections (curentgun);
		} else {
			curentgun = totalgun;
			gunlselections (curentgun);
		}
	}

	public void GunPrevious()
	{
		if (curentgun > 1) {
			curentgun--;
			Debug.Log (curentgun);
			gunlselections (curentgun);
		} else {
			curentgun = 1;
			gunlselections (curentgun);
		}
	}

	public void GamePlayScene()
	{
		loadingPanel.SetActive (true);
		PlayerPrefs.SetInt("FirstTimeRun",1);
		// GetInt returns 0 for a missing key, so a first run starts at level 1.
		if (PlayerPrefs.GetInt ("level") == 0) {
			PlayerPrefs.SetInt ("level", 1);
		}
		Application.LoadLevelAsync ("GamePlay1");
	}
	
	public void ShowLockPanel()
	{
		StartCoroutine (PlayBtnShowPanel ());
	}


	IEnumerator PlayBtnShowPanel()
	{
		LockPanel.SetActive (true);
		// The hide button appears half a second of scaled time after the panel.
		yield return new WaitForSeconds (0.5f);
		HideBtnLockPnl.SetActive (true);
	}

	public void HideLockPanel()
	{
		LockPanel.SetActive (false);
		HideBtnLockPnl.SetActive (false);
	
	}
}
