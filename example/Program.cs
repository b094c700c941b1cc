// The host's part, which Unity's editor and player do for the real game: it builds the two scenes
// the scripts load (blank placeholders for art), wires each button to the handler it calls, runs
// the loop and takes the player's commands from standard input, printing the screen after each.
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects when SceneManager asks and keeps that scene's buttons, panels and
/// labels, so Click can find a handler and Screen can list what is shown; the lists and script
/// fields describe only the scene built last.
/// </summary>
public class Host
{
	/// <summary>
	/// Each frame moves scaled time by this much times timeScale, and Wait turns seconds into
	/// frames, so wait 1.1 runs 55 frames.
	/// </summary>
	public const float FrameTime = 0.02f;
	/// <summary>
	/// The typed handler name, the object whose activeInHierarchy decides whether the button counts
	/// as shown, and the delegate to call. A handler may be wired more than once, as mainmenu is on
	/// three panels.
	/// </summary>
	readonly List<(string handler, GameObject button, Action click)> buttons = new List<(string, GameObject, Action)>();
	readonly List<GameObject> panels = new List<GameObject>();
	readonly List<Text> texts = new List<Text>();
	public GunSlection menu;
	public GameManager game;
	public LevelManger level;
	public AdmobVNTIS_Interstitial ad;

	/// <summary>
	/// The platform is set before any scene exists. Boot only requests scene 0, and this frame
	/// builds MainMenu and runs its Start calls; without the frame, loaded stays -1 and Screen's
	/// loadedLevelName would index the names list at -1 and throw.
	/// </summary>
	public Host(RuntimePlatform platform)
	{
		Application.platform = platform;
		SceneManager.Boot(("MainMenu", BuildMainMenu), ("GamePlay1", BuildGamePlay));
		SceneManager.Frame(FrameTime);
	}

	/// <summary>
	/// Each builder calls this first. The load frame destroys the old objects, but Destroy leaves
	/// activeSelf as it was, so without this Screen would still list the old panels and Click could
	/// call handlers on destroyed scripts.
	/// </summary>
	void Clear()
	{
		buttons.Clear();
		panels.Clear();
		texts.Clear();
		menu = null;
		game = null;
		level = null;
		ad = null;
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0)
	{
		var obj = new GameObject(name);
		obj.transform.parent = parent?.transform;
		obj.transform.position = new Vector3(x, 0, 0);
		obj.SetActive(active);
		return obj;
	}

	GameObject Panel(string name, GameObject parent = null, bool active = true)
	{
		var panel = Make(name, parent, active);
		panels.Add(panel);
		return panel;
	}

	GameObject Button(string handler, GameObject parent, Action click, bool active = true)
	{
		var button = Make(handler + "Btn", parent, active);
		buttons.Add((handler, button, click));
		return button;
	}

	Text Label(string name, GameObject parent = null)
	{
		var text = Make(name, parent).AddComponent<Text>();
		texts.Add(text);
		return text;
	}

	/// <summary>
	/// Markers one unit apart from x: Points("P", 3, 100) gives P0, P1 and P2 at x 100, 101 and
	/// 102. The builder's ranges (100–102, 110–116, 210–220 and so on) never overlap, so a position
	/// tells which list and index it came from.
	/// </summary>
	static GameObject[] Points(string name, int count, float x) =>
		Enumerable.Range(0, count).Select(i => Make(name + i, null, true, x + i)).ToArray();

	void BuildMainMenu()
	{
		Clear();
		menu = Make("GunSlection").AddComponent<GunSlection>();
		menu.Guns = Enumerable.Range(1, 4).Select(i => Panel("Gun" + i, null, i == 1)).ToArray();
		menu.GunLockImage = Panel("GunLockImage", null, false);
		menu.Guninfo = Label("Guninfo", menu.GunLockImage);
		menu.playbtn = Button("GamePlayScene", null, menu.GamePlayScene);
		menu.LockPlayBtn = Button("ShowLockPanel", null, menu.ShowLockPanel, false);
		menu.LockPanel = Panel("LockPanel");
		menu.HideBtnLockPnl = Button("HideLockPanel", menu.LockPanel, menu.HideLockPanel);
		menu.loadingPanel = Panel("loadingPanel");
		Button("GunPrevious", null, menu.GunPrevious);
		Button("GunNext", null, menu.GunNext);
	}

	void BuildGamePlay()
	{
		Clear();
		// Prefab assets: kept out of the scene under a hidden holder.
		var prefabs = Make("Prefabs", null, false);
		// The player and the dinosaurs are active themselves under the inactive holder.
		// Instantiate copies activeSelf and puts the copy at the root, so clones come out active,
		// while these originals stay out of Find, FindGameObjectsWithTag and the loop's Start and
		// Update calls.
		var player = Make("Player", prefabs);
		player.AddComponent<InputSlectionDevice>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<FPSInputControllerMobile>();
		Make("FPSCamera", player);
		var dania = Enumerable.Range(1, 3).Select(i => Make("Dania" + i, prefabs)).ToArray();
		foreach (var dino in dania)
		{
			dino.tag = "Enemy";
			dino.AddComponent<DamageManager>();
		}

		// GameManager first: its Start shows the HUD that LevelManger's intro then hides.
		game = Make("GameManager").AddComponent<GameManager>();
		level = Make("LevelManger").AddComponent<LevelManger>();
		Make("AS_ActionCamera").AddComponent<AS_ActionCamera>();
		ad = Make("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();

		level.player = player;
		level.Dania = dania;
		level.clonelevel = new GameObject[9];
		level.otherskybox = new Material[0];
		level.PlayerEnviromentPostion1 = Points("PlayerEnviromentPostion1_", 3, 100);
		level.PlayerEnviromentPostion2 = Points("PlayerEnviromentPostion2_", 3, 200);
		level.PlayerEnviromentPostion3 = Points("PlayerEnviromentPostion3_", 3, 300);
		level.DainaEnviromentPostion1 = Points("DainaEnviromentPostion1_", 7, 110).Select(p => p.transform).ToArray();
		level.DainaEnviromentPostion2 = Points("DainaEnviromentPostion2_", 11, 210).Select(p => p.transform).ToArray();
		level.DainaEnviromentPostion3 = Points("DainaEnviromentPostion3_", 4, 310).Select(p => p.transform).ToArray();
		level.Camera = Panel("IntroCamera", null, false);

		game.LevelMangerObj = level.gameObject;
		game.gameplayPanel = level.GamePlayPanel = Panel("gameplayPanel");
		game.gametme = Label("gametme", game.gameplayPanel);
		game.killLabel = Label("killLabel", game.gameplayPanel);
		game.gameplay = Panel("gameplay", game.gameplayPanel);
		Button("pause", game.gameplay, game.pause);
		game.RadarMap = Panel("RadarMap");
		game.helptext = Label("helptext");
		game.gunInfoImage = Panel("gunInfoImage", null, false);
		game.gunInfo = Label("gunInfo", game.gunInfoImage);
		game.GameStartingBtn = Button("FirstStratingGame", null, game.FirstStratingGame);
		game.Pausepnl = Panel("Pausepnl");
		Button("resume", game.Pausepnl, game.resume);
		Button("mainmenu", game.Pausepnl, game.mainmenu);
		game.lvelcmpltepnl = Panel("lvelcmpltepnl");
		Button("nextbtn", game.lvelcmpltepnl, game.nextbtn);
		Button("Reply", game.lvelcmpltepnl, game.Reply);
		Button("mainmenu", game.lvelcmpltepnl, game.mainmenu);
		game.gameoverpnl = Panel("gameoverpnl");
		Button("Reply", game.gameoverpnl, game.Reply);
		Button("mainmenu", game.gameoverpnl, game.mainmenu);
		game.gameCompletedpanel = Panel("gameCompletedpanel", null, false);
		Button("mainmenu", game.gameCompletedpanel, game.mainmenu);
		game.loadingPanel = Panel("loadingPanel");
	}

	public void Wait(float seconds)
	{
		// wait 2 runs 100 frames, and wait 0.005 rounds to none.
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
			SceneManager.Frame(FrameTime);
	}

	/// <summary>Clicks a shown button wired to the handler; null when it did, else why not.</summary>
	public string Click(string handler)
	{
		// The two checks tell a handler absent from this scene apart from one whose buttons are
		// all hidden. When no button is shown, FirstOrDefault returns the default tuple, whose
		// click is null.
		if (!buttons.Any(b => b.handler == handler))
			return "no button calls " + handler + " here";
		var button = buttons.FirstOrDefault(b => b.handler == handler && b.button.activeInHierarchy);
		if (button.click == null)
			return "the " + handler + " button is not shown";
		try
		{
			button.click();
		}
		catch (Exception e)
		{
			Debug.Log(e);
		}
		return null;
	}

	/// <summary>Kills the first dinosaur alive through its DamageManager.</summary>
	public string Shoot()
	{
		// FindGameObjectsWithTag keeps creation order and skips inactive objects, so the oldest
		// active dinosaur is hit. Damage equal to its hp takes it to 0, which counts a kill and
		// destroys it.
		var dino = GameObject.FindGameObjectsWithTag("Enemy").FirstOrDefault();
		if (dino == null)
			return "no dinosaur to shoot";
		var damage = dino.GetComponent<DamageManager>();
		damage.ApplyDamage(damage.hp);
		return null;
	}

	public string Turn(float yaw)
	{
		// Copy keeps the names of children, so the clone's camera is still called FPSCamera. The
		// prefab's camera sits under the inactive holder and is never found, and while the clone
		// is hidden this returns the error.
		var camera = GameObject.Find("FPSCamera");
		if (camera == null)
			return "no player to turn";
		camera.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return null;
	}

	/// <summary>Carries out one command line and runs a frame; returns what it said and the screen.</summary>
	public string Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		float number = 0;
		// The invariant culture makes 1.1 parse whatever the machine's locale is; a missing or bad
		// number runs no frame.
		if ((words[0] == "wait" || words[0] == "turn") && (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number)))
			return words[0] + " takes a number\n";
		string said = words[0] == "shoot" ? Shoot() : words[0] == "turn" ? Turn(number) : words[0] == "wait" ? null : Click(words[0]);
		var output = new StringBuilder(said == null ? "" : said + "\n");
		// A load requested by the click rebuilds the scene in the next frame, and Clear then
		// empties the lists. The old scene is therefore printed first, marked as loading.
		if (SceneManager.isLoading)
			output.Append(Screen());
		if (words[0] == "wait")
			Wait(number);
		else
			SceneManager.Frame(FrameTime);
		return output.Append(Screen()).ToString();
	}

	public string Screen()
	{
		var screen = new StringBuilder();
		screen.AppendLine($"== {Application.loadedLevelName}{(SceneManager.isLoading ? " (loading)" : "")} | time scale {Time.timeScale} | audio {(AudioListener.pause ? "paused" : "on")}");
		// Panels and buttons count only while active in the hierarchy, so a button under a hidden
		// panel is left out.
		screen.AppendLine("shown: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
		screen.AppendLine("buttons: " + string.Join(", ", buttons.Where(b => b.button.activeInHierarchy).Select(b => b.handler).Distinct()));
		foreach (var text in texts.Where(t => t.gameObject.activeInHierarchy && t.text != ""))
			screen.AppendLine($"{text.gameObject.name}: \"{text.text}\"");
		if (level != null)
			screen.AppendLine("dinosaurs alive: " + GameObject.FindGameObjectsWithTag("Enemy").Length);
		var player = level?.GetPlayerClone;
		if (player != null && player.activeInHierarchy)
			screen.AppendLine($"controls: desktop {(player.GetComponent<FPSInputController>().enabled ? "on" : "off")}, touch {(player.GetComponent<FPSInputControllerMobile>().enabled ? "on" : "off")}");
		if (ad != null && ad.shown > 0)
			screen.AppendLine("interstitials shown: " + ad.shown);
		return screen.ToString();
	}

	public static int Main(string[] args)
	{
		var platform = RuntimePlatform.LinuxPlayer;
		// The first argument names the platform, with case ignored; an unknown name prints the
		// list of platforms and exits with 1.
		if (args.Length > 0 && !Enum.TryParse(args[0], true, out platform))
		{
			Console.WriteLine("platforms: " + string.Join(", ", Enum.GetNames<RuntimePlatform>()));
			return 1;
		}
		var host = new Host(platform);
		Console.WriteLine("Commands, one a line: a shown button's handler, shoot, turn DEG, wait SECONDS.");
		Console.Write(host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write("> " + line.Trim() + "\n" + host.Command(line));
		return 0;
	}
}
