/*
 * Sets up a level from the saved "level" number, then adds more spawns while the level is played.
 * Start places the player prefab at one of three points and a level-specific set of Dania prefabs.
 * For levels 1 to 5 it shuffles the spawn points first, and from level 5 on it keeps some spawned
 * objects in clonelevel slots. Each frame, Update re-reads every object tagged Enemy and the yaw
 * of the object named FPSCamera. For levels 5 to 10 it spawns extra Dania prefabs into other slots
 * once watched slots have gone null, under caps kept in AfterAssigen and the AfterAssigenConfirm
 * flags. When the "FirstTimeRun" preference is 1, Start ends by freezing time and hiding the
 * player, and StratFirst undoes this.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelManger : MonoBehaviour
{
	
	/// <summary>
	/// Static, so one value is shared by every LevelManger and is readable as
	/// LevelManger.assignlevel; Start overwrites it from PlayerPrefs.
	/// </summary>
	public static int assignlevel;

	public Vector3[] playerpositionlevel;

	public GameObject player;

	/// <summary>
	/// Start sets this to the spawned player instance; the first-run block hides it and StratFirst
	/// shows it again.
	/// </summary>
	public GameObject GetPlayerClone;
	public GameObject GamePlayPanel;

	/// <summary>
	/// Player spawn points per layout. Set 1 serves levels 1, 4 and 5, set 2 serves levels 2 and 6
	/// to 10, and set 3 serves level 3. Each set needs at least three entries, because the index is
	/// drawn from 0 to 2.
	/// </summary>
	public GameObject[] PlayerEnviromentPostion1;
	public GameObject[] PlayerEnviromentPostion2;
	public GameObject[] PlayerEnviromentPostion3;

	/// <summary>
	/// Dania spawn points, split across levels the same way as the player sets. Start may shuffle
	/// these arrays in place. The highest index used sets the minimum length: set 1 needs 7 (level
	/// 5 uses index 6), set 2 needs 11 (level 10 uses index 10), and set 3 needs 4.
	/// </summary>
	public Transform[] DainaEnviromentPostion1;
	public Transform[] DainaEnviromentPostion2;
	public Transform[] DainaEnviromentPostion3;

	/// <summary>
	/// Levels 1 to 3 draw a prefab index of 0 or 1, and levels 4 to 10 draw 0 to 2, so levels 4 and
	/// up need at least three entries.
	/// </summary>
	public GameObject[] Dania;

	// To find Enemys Tag
	public static GameObject[] Enemys;

	public int daniainstance;
	//Loop for dainamins count
	private int i;
	//Clone Spawn Enemy
	public GameObject[] clonelevel;
	//assign dania
	int DainaAssigen, AssigenDaniaAfter = 1;
	//Find PlayerRotation
	public Vector3 PlayerRotationobj;
	// Count of enemies spawned after the start
	int AfterAssigen;
	//Player Enviroment postion
	int PlayerPositonAssigenEnviroment,
		AfterAssigenConfirm1 = 1,
		AfterAssigenConfirm2 = 2,
		AfterAssigenConfirm3 = 3,
		AfterAssigenConfirm4 = 4,
		AfterAssigenConfirm5 = 5;

	// Camera
	public GameObject Camera;
	//other skybox
	public Material[] otherskybox;

	/// <summary>
	/// Each level branch is a separate if, but only the one matching assignlevel runs, since the
	/// value does not change inside Start.
	/// </summary>
	void Start()
	{
		// GetInt returns 0 when the key is missing. No level branch then matches, so nothing is
		// spawned and GetPlayerClone keeps whatever it held before.
		assignlevel = PlayerPrefs.GetInt("level");

		//Player Random anypostion enviroment change
		PlayerPositonAssigenEnviroment = UnityEngine.Random.Range(0,3);
		
		// The player point index drawn just above uses the int overload of Random.Range, whose
		// upper bound is exclusive, so it is 0, 1 or 2.
		if (assignlevel == 1)
		{
			// The reference is kept so that the first-run block at the end of Start can hide this
			// player.
			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion1[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);
			
			//Array Position change
			SpawnPositionChange(DainaEnviromentPostion1);
			
			
			//Level one Fix Dainamin
			for (i = 0; i < 2; i++)
			{
				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 2);
				//spawn dania
				if (i == 0)
				{
					// Each pass draws a fresh prefab index, so the two spawns can differ. Pass i
					// spawns at point i, and after SpawnPositionChange the two spawns land on two
					// distinct points picked at random from the whole set.
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion1[0].transform.position,
						Quaternion.identity);
				}

				if (i == 1)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion1[1].transform.position,
						Quaternion.identity);
				}
			}
		}

		if (assignlevel == 2)
		{
			// Same pattern as level 1, with three spawns on the shuffled set 2.
			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);
			//Array Position change
			SpawnPositionChange(DainaEnviromentPostion2);
			//Level two Fix Dainamin
			for (i = 0; i < 3; i++)
			{
				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 2);
				//spawn dania
				if (i == 0)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[0].transform.position,
						Quaternion.identity);
				}

				if (i == 1)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[1].transform.position,
						Quaternion.identity);
				}

				if (i == 2)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[2].transform.position,
						Quaternion.identity);
				}
			}
		}

		if (assignlevel == 3)
		{
			//Player Random anypostion enviroment change
			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion3[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);
		
				
				//Array Position change
				SpawnPositionChange(DainaEnviromentPostion3);
			
			
			//Level three Fix Dainamin
			for (i = 0; i < 4; i++)
			{
				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 2);
				//spawn dania
				if (i == 0)
				{
					// Four spawns on the shuffled set 3, one per pass.
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion3[0].transform.position,
						Quaternion.identity);
				}

				if (i == 1)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion3[1].transform.position,
						Quaternion.identity);
				}

				if (i == 2)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion3[2].transform.position,
						Quaternion.identity);
				}

				if (i == 3)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion3[3].transform.position,
						Quaternion.identity);
				}
			}
		}

		if (assignlevel == 4)
		{
			// Level 4 reuses set 1 with five spawns and three prefab choices. None are stored in
			// clonelevel, and Update has no level 4 branch, so nothing is added later.
			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion1[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);
			//Array Position change
			SpawnPositionChange(DainaEnviromentPostion1);
			//Level four Fix Dainamin
			for (i = 0; i < 5; i++)
			{
				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 3);
				//spawn dania
				if (i == 0)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion1[0].transform.position,
						Quaternion.identity);
				}

				if (i == 1)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion1[1].transform.position,
						Quaternion.identity);
				}

				if (i == 2)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion1[2].transform.position,
						Quaternion.identity);
				}

				if (i == 3)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion1[3].transform.position,
						Quaternion.identity);
				}

				if (i == 4)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion1[4].transform.position,
						Quaternion.identity);
				}
			}
		}

		if (assignlevel == 5)
		{

			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion1[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);

			//Array Position change
			SpawnPositionChange(DainaEnviromentPostion1);

			
			//Lkevel five Fix Dainamin
			for (i = 0; i < 5; i++)
			{

				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 3);
				//spawn dania
				if (i == 0)
				{
					// Level 5 stores its five spawns in slots 0 to 4, which Update watches.
					// Unity's overloaded == treats a destroyed object as null, so a slot reads
					// null once its object is destroyed. clonelevel needs at least nine entries,
					// since levels 8 to 10 write slot 8.
					clonelevel[0] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion1[0].transform.position, Quaternion.identity);
				}

				if (i == 1)
				{
					clonelevel[1] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion1[1].transform.position, Quaternion.identity);
				}

				if (i == 2)
				{
					clonelevel[2] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion1[2].transform.position, Quaternion.identity);
				}

				if (i == 3)
				{
					clonelevel[3] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion1[3].transform.position, Quaternion.identity);
				}

				if (i == 4)
				{
					clonelevel[4] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion1[4].transform.position, Quaternion.identity);
				}
			}
		}

		if (assignlevel == 6)
		{
			// Levels 6 to 10 do not call SpawnPositionChange. Within this Start, each index of set
			// 2 therefore names the point in its Inspector order, and Update's yaw checks are made
			// against spawns at those fixed points.
			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);
			//Level six Fix Dainamin
			for (i = 0; i < 4; i++)
			{
				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 3);
				//spawn dania
				if (i == 0)
				{
					// Passes 0 to 3 fill slots and points 1, 2, 4 and 5, leaving points 0, 3, 6
					// and 7 for the spawns Update adds. In every clonelevel assignment the slot
					// number equals the point index.
					clonelevel[1] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[1].transform.position, Quaternion.identity);
				}

				if (i == 1)
				{
					clonelevel[2] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[2].transform.position, Quaternion.identity);
				}

				if (i == 2)
				{
					clonelevel[4] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[4].transform.position, Quaternion.identity);
				}

				if (i == 3)
				{
					clonelevel[5] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[5].transform.position, Quaternion.identity);
				}
			}
		}

		if (assignlevel == 7)
		{
			// Level 7 places the same four tracked spawns as level 6; the two levels differ only
			// in Update.
			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);
			//Level seven Fix Dainamin
			for (i = 0; i < 4; i++)
			{
				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 3);
				//spawn dania
				if (i == 0)
				{
					clonelevel[1] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[1].transform.position, Quaternion.identity);
				}

				if (i == 1)
				{
					clonelevel[2] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[2].transform.position, Quaternion.identity);
				}

				if (i == 2)
				{
					clonelevel[4] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[4].transform.position, Quaternion.identity);
				}

				if (i == 3)
				{
					clonelevel[5] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[5].transform.position, Quaternion.identity);
				}
			}
		}

		if (assignlevel == 8)
		{
			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);
			//Level eight Fix Dainamin
			for (i = 0; i < 5; i++)
			{
				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 3);
				//spawn dania
				if (i == 0)
				{
					// Level 8 tracks points 1, 3, 4 and 5. Its last pass spawns at point 2 without
					// keeping a reference, so Update can only notice that object through the
					// tagged count, if its prefab carries the Enemy tag.
					clonelevel[1] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[1].transform.position, Quaternion.identity);
				}

				if (i == 1)
				{
					clonelevel[3] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[3].transform.position, Quaternion.identity);
				}

				if (i == 2)
				{
					clonelevel[4] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[4].transform.position, Quaternion.identity);
				}

				if (i == 3)
				{
					clonelevel[5] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[5].transform.position, Quaternion.identity);
				}

				if (i == 4)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[2].transform.position,
						Quaternion.identity);
				}
			}
		}

		if (assignlevel == 9)
		{
			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);
			
			//Level nine Fix Dainamin
			for (i = 0; i < 5; i++)
			{
				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 3);
				//spawn dania
				if (i == 0)
				{
					// Level 9 tracks points 0, 2, 4 and 6 and makes an untracked spawn at point 9.
					// Level 10 repeats this and adds a second untracked spawn at point 10.
					clonelevel[0] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[0].transform.position, Quaternion.identity);
				}

				if (i == 1)
				{
					clonelevel[2] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[2].transform.position, Quaternion.identity);
				}

				if (i == 2)
				{
					clonelevel[4] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[4].transform.position, Quaternion.identity);
				}

				if (i == 3)
				{
					clonelevel[6] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[6].transform.position, Quaternion.identity);
				}

				if (i == 4)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[9].transform.position,
						Quaternion.identity);
				}
			}
		}

		if (assignlevel == 10)
		{
			GetPlayerClone = Instantiate(player,
				PlayerEnviromentPostion2[PlayerPositonAssigenEnviroment].transform.position, Quaternion.identity);
			
			
			//Leve ten Fix Dainamin
			for (i = 0; i < 6; i++)
			{
				//assign dania
				DainaAssigen = UnityEngine.Random.Range(0, 3);
				//spawn dania
				if (i == 0)
				{
					clonelevel[0] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[0].transform.position, Quaternion.identity);
				}

				if (i == 1)
				{
					clonelevel[2] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[2].transform.position, Quaternion.identity);
				}

				if (i == 2)
				{
					clonelevel[4] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[4].transform.position, Quaternion.identity);
				}

				if (i == 3)
				{
					clonelevel[6] = Instantiate(Dania[DainaAssigen],
						DainaEnviromentPostion2[6].transform.position, Quaternion.identity);
				}

				if (i == 4)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[9].transform.position,
						Quaternion.identity);
				}

				if (i == 5)
				{
					Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[10].transform.position,
						Quaternion.identity);
				}
			}
		}


		// The first run hides the gameplay panel, turns on the separate Camera object, hides the
		// player and sets timeScale to 0. A timeScale of 0 stops physics steps and scaled time,
		// but Update is still called.
		if (PlayerPrefs.GetInt("FirstTimeRun") == 1)
		{
			GamePlayPanel.SetActive(false);

			Camera.SetActive(true);
			// GetPlayerClone must have been set by a level branch or in the Inspector, or
			// SetActive throws on a null reference.
			GetPlayerClone.SetActive(false);
			Time.timeScale = 0;
		}
		
	}

	/// <summary>
	/// Reverses each of the four first-run steps. If called when that block did not run, it still
	/// forces timeScale to 1 and turns the extra camera off.
	/// </summary>
	private void StratFirst()
	{
		Time.timeScale = 1f;
		GamePlayPanel.SetActive(true);
		GetPlayerClone.SetActive(true);
		Camera.SetActive(false);
	}
	
	
	//Array Position change
	void SpawnPositionChange(Transform[] tArray)
	{
		// Fisher–Yates shuffle in place. At step i, the element is swapped with one drawn from i
		// to Length-1, so entries before i are already final. For length 3, step 0 swaps with
		// index 0, 1 or 2, step 1 swaps with 1 or 2, and step 2 swaps with itself. Every order is
		// equally likely. The caller's array itself is reordered, and an empty array is left as
		// is.
		for (int i = 0; i < tArray.Length; i++)
		{
			Transform temp = tArray[i];
			// randomIndex may equal i, in which case the element is swapped with itself and stays
			// in place.
			int randomIndex = UnityEngine.Random.Range(i, tArray.Length);
			tArray[i] = tArray[randomIndex];
			tArray[randomIndex] = temp;			
		}
	}

	/// <summary>
	/// Both lookups run every frame. Find returns null when no active object is named FPSCamera;
	/// reading its transform then throws, and the level checks below do not run that frame.
	/// eulerAngles gives y between 0 and 360, so a yaw of -10 reads as 350. Every spawn here reuses
	/// DainaAssigen, the prefab index from the last pass of Start's loop.
	/// </summary>
	private void Update()
	{
		// All Enemy Get Array postion
		Enemys = GameObject.FindGameObjectsWithTag("Enemy");

		//get Player rotation
		PlayerRotationobj = GameObject.Find("FPSCamera").transform.rotation.eulerAngles;
		
		// Level five
		if (assignlevel == 5 && Enemys.Length <= 4 && AfterAssigen == 0)
		{
			// Runs only while AfterAssigen is 0 and at most four tagged objects remain. Slot 5 is
			// filled once any of slots 0, 1 or 2 is destroyed, and slot 6 once slot 3 is. Either
			// spawn sets AfterAssigen to -1, which closes the branch for good; both fire only if
			// their conditions hold in the same frame. Points 5 and 6 come from the shuffled set
			// 1, so they are random too.
			if (clonelevel[0] == null || clonelevel[1] == null|| clonelevel[2] == null)
			{

				if (clonelevel[5] == null)
				{
					clonelevel[5] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion1[5].transform.position,
						Quaternion.identity);
					AfterAssigen = -1;
				}
			}

			if (clonelevel[3] == null)
			{
				clonelevel[6] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion1[6].transform.position,
					Quaternion.identity);
				AfterAssigen = -1;
			}
		}
		
		
		
		// Level Six
		if (assignlevel == 6 && Enemys.Length < 4 && AfterAssigen < 3)
		{
			// Runs while fewer than four tagged objects exist and AfterAssigen is below 3. The cap
			// is read once per frame, so several checks can fire in one frame and push the count
			// past 3. With no one-shot flags, a check whose condition stays true fires again on
			// later frames, replacing its slot's reference each time. Example: at yaw 250, with
			// slots 4 and 2 destroyed, spawns appear at points 3 and 7 in the same frame.
			if (clonelevel[4] == null && PlayerRotationobj.y > 200f)
			{
				clonelevel[3] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[3].transform.position,
					Quaternion.identity);
				AfterAssigen ++ ;
			}

			if (clonelevel[1] == null && PlayerRotationobj.y > 290f)
			{
				clonelevel[6] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[6].transform.position,
					Quaternion.identity);
				AfterAssigen++;
			}

			if (clonelevel[5] == null && PlayerRotationobj.y < 130f)
			{
				clonelevel[0] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[0].transform.position,
					Quaternion.identity);
				AfterAssigen++;
			}

			if (clonelevel[2] == null && PlayerRotationobj.y > 210f)
			{
				clonelevel[7] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[7].transform.position,
					Quaternion.identity);
				AfterAssigen++;
			}
		}
		
		// Level Seven
		if (assignlevel == 7 && Enemys.Length < 4 && AfterAssigen < 4)
		{
			// Each AfterAssigenConfirmN starts at N, and its check moves it to N+1, so each check
			// fires at most once and the cap of 4 equals the number of checks. Example: slot 4
			// destroyed at yaw 100 (below 145) spawns at point 3 and sets AfterAssigenConfirm1 to
			// 2, which keeps this check shut afterwards.
			if (clonelevel[4] == null && PlayerRotationobj.y < 145f && AfterAssigenConfirm1 == 1)
			{
				clonelevel[3] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[3].transform.position,
					Quaternion.identity);
				AfterAssigen ++ ;
				AfterAssigenConfirm1 = 2;
			}

			if (clonelevel[1] == null && PlayerRotationobj.y > 290f && AfterAssigenConfirm2 == 2)
			{
				clonelevel[6] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[6].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm2 = 3;
			}

			if (clonelevel[5] == null && PlayerRotationobj.y < 130f && AfterAssigenConfirm3 == 3)
			{
				clonelevel[0] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[0].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm3 = 4;
			}

			if (clonelevel[2] == null && PlayerRotationobj.y > 210f && AfterAssigenConfirm4 == 4)
			{
				clonelevel[7] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[7].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm4 = 5;
			}
		}
		
		// Level Eight
		if (assignlevel == 8 && Enemys.Length < 4 && AfterAssigen < 4)
		{
			// Same one-shot pattern as level 7 with different targets. The fourth check watches
			// slot 3, which Start filled for this level, and needs a yaw above 150.
			if (clonelevel[4] == null && PlayerRotationobj.y < 145f && AfterAssigenConfirm1 == 1)
			{
				clonelevel[7] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[7].transform.position,
					Quaternion.identity);
				AfterAssigen ++ ;
				AfterAssigenConfirm1 = 2;
			}

			if (clonelevel[1] == null && PlayerRotationobj.y > 290f && AfterAssigenConfirm2 == 2)
			{
				clonelevel[6] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[6].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm2 = 3;
			}

			if (clonelevel[5] == null && PlayerRotationobj.y < 130f && AfterAssigenConfirm3 == 3)
			{
				clonelevel[0] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[0].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm3 = 4;

			}

			if (clonelevel[3] == null && PlayerRotationobj.y > 150f && AfterAssigenConfirm4 == 4)
			{
				clonelevel[8] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[8].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm4 = 5;
			}
		}
		
		// Level Nine
		if (assignlevel == 9 && Enemys.Length < 4 && AfterAssigen < 5)
		{
			// Five checks under a cap of 5. This first check sets AfterAssigenConfirm1 to 5 only
			// to close itself; any value other than 1 would do.
			if (clonelevel[0] == null && PlayerRotationobj.y > 310f && AfterAssigenConfirm1 == 1)
			{
				clonelevel[5] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[5].transform.position,
					Quaternion.identity);
				AfterAssigen ++ ;
				AfterAssigenConfirm1 = 5;
			}

			if (clonelevel[2] == null && PlayerRotationobj.y > 200f && AfterAssigenConfirm2 == 2)
			{
				clonelevel[7] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[7].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm2 = 3;
			}

			if (clonelevel[4] == null && PlayerRotationobj.y < 150f && AfterAssigenConfirm3 == 3)
			{
				clonelevel[1] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[1].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				// Setting this flag to 5 is what opens the last branch. That branch then sets it
				// to -1, so neither one runs again.
				AfterAssigenConfirm3 = 5;

			}

			// AfterAssigenConfirm4 starts at 4, and only this check changes it. It watches slot 6,
			// filled at Start, and writes slot 3.
			if (clonelevel[6] == null && PlayerRotationobj.y < 100f && AfterAssigenConfirm4 == 4)
			{
				clonelevel[3] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[3].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm4 = 5;
			}

			// Slot 1 is only filled above, so this branch waits until that spawn has been killed.
			if (clonelevel[1] == null && PlayerRotationobj.y < 300f && AfterAssigenConfirm3== 5)
			{
				clonelevel[8] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[8].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm3 = -1;
				
			}

		}
		
		// Level Ten
		if (assignlevel == 10 && Enemys.Length < 4 && AfterAssigen < 5)
		{
			// Matches level 9 check for check, including the chained last check that waits on slot
			// 1. The two levels differ only in the extra untracked spawn Start makes at point 10.
			if (clonelevel[0] == null && PlayerRotationobj.y > 310f && AfterAssigenConfirm1 == 1)
			{
				clonelevel[5] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[5].transform.position,
					Quaternion.identity);
				AfterAssigen ++ ;
				AfterAssigenConfirm1 = 5;
			}

			if (clonelevel[2] == null && PlayerRotationobj.y > 200f && AfterAssigenConfirm2 == 2)
			{
				clonelevel[7] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[7].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm2 = 3;
			}

			if (clonelevel[4] == null && PlayerRotationobj.y < 150f && AfterAssigenConfirm3 == 3)
			{
				clonelevel[1] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[1].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm3 = 5;

			}

			if (clonelevel[6] == null && PlayerRotationobj.y < 100f && AfterAssigenConfirm4 == 4)
			{
				clonelevel[3] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[3].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm4 = 5;
			}

			if (clonelevel[1] == null && PlayerRotationobj.y < 300f && AfterAssigenConfirm3== 5)
			{
				clonelevel[8] = Instantiate(Dania[DainaAssigen], DainaEnviromentPostion2[8].transform.position,
					Quaternion.identity);
				AfterAssigen++;
				AfterAssigenConfirm3 = -1;
				
			}

		}
	}
}
