/*
 * Sets up a two-division game entirely in code and drives it from typed lines. The constructor
 * destroys every existing object, then builds the controller, the UI and options, the shared buff
 * and effect objects, the containers, both divisions and their cards, and the hive cards, and
 * finally runs one frame. Run splits a line into a command plus a card and container found by
 * case-insensitive name, hands it to the controller, the options or the game, and advances one
 * frame. Board prints every container and every card that has no container. The owner field is the
 * owner of each card as it is built, so the order of building matters.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

/// <summary>
/// The engine's part: builds the scene in code, as Unity would load it, and turns typed lines
/// into the input Unity would deliver.
/// </summary>
public class Scene {
	/// <summary>
	/// Seconds handed to each simulated frame, both by Frames and by the constructor.
	/// </summary>
	public const float frameTime = 0.1f;

	public GameController controller;
	public InGameUI ui;
	public InGameOptions options;
	public Slider audioSlider, musicSlider;
	public Toggle skipToggle;
	/// <summary>
	/// Set by the Application.quitting handler; Program's read loop stops once it is true.
	/// </summary>
	public bool quit;

	/// <summary>
	/// New gives each card this owner. BuildDivision sets it to the division just made, so that
	/// division's cards take it. The constructor clears it to null before the hive cards are built,
	/// so they have no owner.
	/// </summary>
	Division owner;
	/// <summary>
	/// Containers shared by both divisions: heroic holds the troops that the Acquire, Buyer,
	/// Recruiter and Quartermaster abilities target, limbo holds the alternate card of Shifter, and
	/// divisionRow holds the division cards themselves.
	/// </summary>
	CardContainer heroic, limbo, divisionRow;
	/// <summary>
	/// A single instance, shared by the Ajax and Brigadier abilities.
	/// </summary>
	BuffAbility laneBuff;
	/// <summary>
	/// A single effect object, shared by the Pulsar and Mortar abilities.
	/// </summary>
	AbilityEffect blast;

	public Scene(){
		// Every GameObject has a Transform, so this destroys everything already in the scene and
		// only what is built below exists.
		foreach(var t in UnityEngine.Object.FindObjectsOfType<Transform>())
			UnityEngine.Object.Destroy(t.gameObject);
		Game.soloPlay = true;
		Application.quitting += () => quit = true;

		// GameController.instance is set in its Awake. CardView.ZoomIn and ContainerBrowserView
		// read its gameCamera, so the controller and camera are made before any card.
		controller = new GameObject("GameController").AddComponent<GameController>();
		controller.gameCamera = new GameObject("Camera").AddComponent<Camera>();
		controller.browsingView = new GameObject("Browser").AddComponent<ContainerBrowserView>();
		BuildUI();

		laneBuff = new GameObject("LaneBuff").AddComponent<BuffAbility>();
		laneBuff.powerBonus = 1;
		laneBuff.lastsUntil = Notification.ROUND_ENDED;
		blast = new GameObject("Blast").AddComponent<AbilityEffect>();
		// The shared containers come before the divisions and cards, because New needs a container
		// to put each card in.
		heroic = Container<CardContainer>("Heroic", ContainerType.HEROIC);
		limbo = Container<CardContainer>("Limbo", ContainerType.LIMBO);
		divisionRow = Container<CardContainer>("Divisions", ContainerType.DIVISION);
		// Game.Start makes divisions[0] (Alpha) the active division, so Alpha is added first.
		var game = new GameObject("Game").AddComponent<Game>();
		game.divisions.Add(BuildAlpha());
		game.divisions.Add(BuildBravo());
		// Unowned hive cards are removed from their container when trashed, instead of going to a
		// deck's trash (see Card.Trash).
		owner = null;
		// The hive containers are found by name; BuildDivision names them from the first letter of
		// the title, giving AHive and BHive.
		New<Card>("Drone", Container("AHive"), 0, 2, 3);
		New<Card>("Stalker", Container("AHive"), 0, 3, 4);
		New<Card>("Hatchling", Container("AHive"), 0, 1, 1);
		New<Card>("Broodmother", Container("BHive"), 0, 1, 4, go => go.AddComponent<ContinuousBuff>().armorBonus = 1);
		New<Card>("Crawler", Container("BHive"), 0, 1, 2);
		New<Troop>("Mercenary", heroic, 3, 3, 3);
		New<Troop>("Veteran", heroic, 5, 4, 4);
		// Runs only after every card and division exists, so whatever this frame runs sees the
		// finished scene.
		UnityEngine.Object.RunFrame(frameTime);
	}

	/// <summary>
	/// The options panel starts inactive and sits under the UI. Run treats the options as open
	/// exactly when this panel's GameObject is active, because the InGameOptions component lives on
	/// it.
	/// </summary>
	void BuildUI(){
		ui = new GameObject("UI").AddComponent<InGameUI>();
		ui.divisionOverlay = new GameObject("DivisionOverlay");
		ui.divisionOverlay.SetActive(false);
		ui.divisionPanel = new GameObject("DivisionPanel").AddComponent<CanvasGroup>();
		ui.optionsPanel = new GameObject("Options");
		ui.optionsPanel.SetActive(false);
		ui.optionsPanel.transform.parent = ui.transform;
		ui.optionsPanel.AddComponent<CanvasGroup>();
		options = ui.optionsPanel.AddComponent<InGameOptions>();
		// The sliders and toggle are also kept on Scene, so Run can set their values before
		// calling the options handlers.
		options.audioSlider = audioSlider = new GameObject("AudioSlider").AddComponent<Slider>();
		options.musicSlider = musicSlider = new GameObject("MusicSlider").AddComponent<Slider>();
		options.skipToggle = skipToggle = new GameObject("SkipToggle").AddComponent<Toggle>();
	}

	/// <summary>
	/// Names every container from the title's first letter: "Alpha" gives A1 to A3, AHive, AHand
	/// and ADeck. Titles must differ in their first letter, because Container returns only one
	/// match per name.
	/// </summary>
	Division BuildDivision(string title, Action<GameObject> abilities){
		string p = title.Substring(0, 1);
		var lane = new GameObject(p + "Lane").AddComponent<DivisionLane>();
		for(int i = 1; i <= 3; ++i){
			var slot = Container<LaneSlot>(p + i, ContainerType.LANE);
			slot.lane = lane;
			lane.nortecSlots.Add(slot);
		}
		lane.hiveLane = Container<HiveContainer>(p + "Hive", ContainerType.HIVE);
		lane.hiveLane.lane = lane;
		lane.hiveLane.gameObject.AddComponent<HiveLaneView>();
		// While New runs, owner still holds the previous division (null for Alpha), so the
		// division card's owner is corrected on the next line. From then on, owner is this
		// division for the cards built afterwards.
		var d = New<Division>(title, divisionRow, 0, 0, 10, abilities);
		d.owner = owner = d;
		d.lane = lane;
		d.hand = Container<HandContainer>(p + "Hand", ContainerType.HAND);
		d.hand.owner = d;
		d.hand.gameObject.AddComponent<HandView>();
		d.deck = Container<Deck>(p + "Deck", ContainerType.DECK);
		// Each division gets its own Player with IsMe set.
		d.controller = new Player{IsMe = true};
		return d;
	}

	Division BuildAlpha(){
		var alpha = BuildDivision("Alpha", go => Targets(Ab<CommandKill>(go, GamePhase.DEPLOY, CardType.HIVE), ContainerType.HIVE));
		// Acquire sits on its own GameObject, so Card.Awake (which links only abilities on the
		// card's own object) never sets its card. It is therefore given alpha explicitly and
		// listed in alpha.abilities.
		var acquire = Targets(Ab<CommandAcquireAbility>(new GameObject("Acquire"), GamePhase.DEPLOY, CardType.NORTEC_TROOP), ContainerType.HEROIC);
		acquire.card = alpha;
		acquire.trigger = Notification.ROUND_ENDED;
		acquire.usesPerGame = 1;
		alpha.abilities.Add(acquire);
		var hand = alpha.hand;
		New<Troop>("Rifleman", hand, 1, 2, 3);
		New<Troop>("Ajax", hand, 2, 2, 3, go => { var a = Ab<AjaxAbility>(go, GamePhase.DEPLOY); a.ajaxBuff = laneBuff; a.usesPerRound = 1; });
		New<Troop>("Brigadier", hand, 3, 2, 4, go => { var a = go.AddComponent<BrigadierGeneralAbility>(); a.ajaxBuff = laneBuff; a.procOn = DmgOnTrigger.ProcOn.ATTACK; });
		New<Troop>("Sentinel", hand, 2, 1, 5, go => { var a = go.AddComponent<DamageShield>(); a.damage = 1; a.procOn = DmgOnTrigger.ProcOn.TAKE_DAMAGE; });
		New<Troop>("Banner", hand, 2, 1, 3, go => go.AddComponent<ContinuousBuff>().powerBonus = 1);
		// Shifted is built into limbo before Shifter, so Shifter can name it as its alternate
		// card. Card.AlternateCard later swaps the two in place.
		var shifted = New<Troop>("Shifted", limbo, 1, 3, 3);
		New<Troop>("Shifter", hand, 1, 1, 2, go => go.AddComponent<ChangeCard>()).alternateCard = shifted;
		New<Troop>("Buyer", hand, 1, 1, 1, go => { var a = Targets(Ab<BurnBuyAndDeploy>(go, GamePhase.DEPLOY, CardType.NORTEC_TROOP), ContainerType.HEROIC); a.trigger = Notification.CARD_PLAYED; });
		New<Troop>("Recruiter", hand, 1, 1, 1, go => HandBuff(Ab<BurnReductionAbility>(go, GamePhase.DEPLOY, CardType.NORTEC_TROOP)));
		New<Troop>("Quartermaster", hand, 2, 1, 2, go => HandBuff(Ab<CostReductionAbility>(go, GamePhase.DEPLOY, CardType.NORTEC_TROOP)));
		New<ItemCard>("Supply", hand, 1, 0, 0, go => Targets(Ab<CardDrawAbility>(go, GamePhase.DEPLOY, CardType.DIVISION), ContainerType.DIVISION));
		New<ItemCard>("Pulsar", hand, 2, 0, 0, go => { var a = Ab<BlowbackPulsarShieldAbility>(go, GamePhase.DEPLOY, CardType.NORTEC_TROOP); a.lastsUntil = Notification.ROUND_ENDED; a.damageEffect = blast; });
		New<ItemCard>("Mortar", hand, 2, 0, 0, go => { var a = Targets(Ab<DamageLane>(go, GamePhase.DEPLOY, CardType.HIVE), ContainerType.HIVE); a.damage = 1; a.fx = blast; });
		New<ItemCard>("Sniper", hand, 2, 0, 0, go => Targets(Ab<DamageFirstTroopAndEnemy>(go, GamePhase.DEPLOY, CardType.HIVE), ContainerType.HIVE).damage = 2);
		New<ItemCard>("Census", hand, 1, 0, 0, go => Targets(Ab<DamagePerCardInPlay>(go, GamePhase.DEPLOY, CardType.HIVE), ContainerType.HIVE).traitsToSearch = new[]{ItemTrait.EQUIPMENT});
		New<ItemCard>("Medkit", hand, 1, 0, 0, go => Ab<DamagePrevention>(go, GamePhase.DEPLOY, CardType.NORTEC_TROOP));
		// Equipment must run inside setup, after New has added the ItemCard component, so
		// GetComponent finds it.
		New<ItemCard>("Atlas", hand, 2, 0, 2, go => { Equipment(go); var a = Ab<AtlasArmorBuff>(go, GamePhase.DEPLOY); a.armorBonus = 1; a.usesPerGame = 1; });
		New<ItemCard>("Chainsaw", hand, 1, 1, 0, go => { Equipment(go); var a = Ab<ChainsawAbility>(go, GamePhase.COMBAT); a.powerBonus = 2; a.lastsUntil = Notification.COMBAT_FIGHT_ENDED; a.usesPerRound = 1; });
		New<ItemCard>("Deathripper", hand, 2, 0, 0, go => { Equipment(go); Ab<DeathripperAbility>(go, GamePhase.COMBAT).usesPerRound = 1; });
		New<ItemCard>("Blades", hand, 1, 1, 0, go => { Equipment(go); var a = go.AddComponent<CerberusDmgTrigger>(); a.damage = 1; a.trigger = Notification.COMBAT_FIGHT_STARTED; });
		New<ItemCard>("Charon", hand, 1, 1, 0, go => { Equipment(go); var a = go.AddComponent<CharonDmgTrigger>(); a.damage = 2; a.procOn = DmgOnTrigger.ProcOn.ATTACK; });
		New<Troop>("Scout", alpha.deck, 1, 1, 2);
		New<Troop>("Medic", alpha.deck, 1, 1, 2);
		return alpha;
	}

	Division BuildBravo(){
		var bravo = BuildDivision("Bravo", null);
		New<Troop>("Lancer", bravo.hand, 2, 3, 3);
		New<Troop>("Guard", bravo.deck, 1, 1, 4);
		return bravo;
	}

	/// <summary>
	/// Adds the ability with one playable phase and zero or more target card types. With none
	/// (Ajax, Atlas, Chainsaw), GameController.StartTargeting plays the ability at once instead of
	/// asking for targets.
	/// </summary>
	static A Ab<A>(GameObject go, GamePhase phase, params CardType[] targets) where A : Ability, new(){
		var a = go.AddComponent<A>();
		a.playablePhases.Add(phase);
		a.targetTypes.AddRange(targets);
		return a;
	}

	/// <summary>
	/// Index 0 is assigned rather than added, so targetContainers must already hold at least one
	/// entry.
	/// </summary>
	static A Targets<A>(A ability, ContainerType where) where A : Ability{
		ability.targetContainers[0] = where;
		return ability;
	}

	/// <summary>
	/// Recruiter also passes its BurnReductionAbility here, so that type must derive from
	/// CostReductionAbility.
	/// </summary>
	static void HandBuff(CostReductionAbility a){
		Targets(a, ContainerType.HEROIC).playedFromHand = true;
		a.lastsUntil = Notification.ROUND_ENDED;
	}

	static void Equipment(GameObject go){
		go.GetComponent<ItemCard>().traits.Add(ItemTrait.EQUIPMENT);
	}

	/// <summary>
	/// The GameObject name given here is what Container(string) searches for and what Board prints.
	/// </summary>
	static C Container<C>(string name, ContainerType type) where C : CardContainer, new(){
		var c = new GameObject(name).AddComponent<C>();
		c.type = type;
		return c;
	}

	/// <summary>
	/// A card built like a prefab: its components set up while inactive, then woken.
	/// </summary>
	T New<T>(string title, CardContainer where, int cost, int power, int hp, Action<GameObject> setup = null) where T : Card, new(){
		var go = new GameObject(title);
		// Unity defers Awake on an inactive object until it is activated. Card.Awake therefore
		// collects the abilities only after setup has added them all, and links each to this card.
		go.SetActive(false);
		var c = go.AddComponent<T>();
		c.title = title;
		// A plain Card (the hive cards, such as Drone) falls through every test and becomes HIVE.
		c.type = c is Division ? CardType.DIVISION : c is ItemCard ? CardType.ITEM : c is Troop ? CardType.NORTEC_TROOP : CardType.HIVE;
		c.cost = cost;
		c.power = power;
		c.hp = hp;
		c.owner = owner;
		// Trash, Burn and Play post their notifications with this PhotonView.
		go.AddComponent<PhotonView>();
		go.AddComponent<CardView>();
		if(setup != null)
			setup(go);
		go.SetActive(true);
		where.AddCard(c);
		return c;
	}

	public Card Card(string title){
		// Returns null when no title matches; with duplicate titles, only one of them is returned.
		return UnityEngine.Object.FindObjectsOfType<Card>().FirstOrDefault(c => string.Equals(c.title, title, StringComparison.OrdinalIgnoreCase));
	}

	public CardContainer Container(string name){
		return UnityEngine.Object.FindObjectsOfType<CardContainer>().FirstOrDefault(c => string.Equals(c.name, name, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// Runs nothing when n is zero or negative.
	/// </summary>
	public void Frames(int n){
		for(int i = 0; i < n; ++i)
			UnityEngine.Object.RunFrame(frameTime);
	}

	/// <summary>
	/// Delivers one typed line as input, then lets a frame pass; false if it is not understood.
	/// </summary>
	public bool Run(string line){
		// Empty entries are dropped, so "drag  Rifleman  A1" still gives three words.
		var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// On a two-word line, both the card and the container are looked up from w[1]. For "browse
		// AHand", the container is AHand and the card lookup finds nothing.
		var card = w.Length == 2 || w.Length == 3 ? Card(w[1]) : null;
		var container = w.Length == 2 || w.Length == 3 ? Container(w[w.Length - 1]) : null;
		float value = 0f;
		// Only two-word lines can be numbers. The invariant culture reads "0.5" as one half on any
		// system locale.
		bool number = w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		// Read once, before dispatching, so within one line only the state as it stood when the
		// line arrived counts.
		bool open = options.gameObject.activeSelf;
		string command = w.Length > 0 ? w[0].ToLowerInvariant() : "";
		if(command == "click" && w.Length == 2 && card)
			card.gameObject.SendMessage("OnMouseDown");
		else if(command == "drag" && w.Length == 3 && card && container)
			controller.PlayCard(card, container);
		else if(command == "zoom" && w.Length == 2 && card)
			card.view.ZoomIn();
		else if(command == "browse" && w.Length == 2 && container)
			controller.browsingView.Browse(container);
		else if(command == "wait" && number)
			Frames((int)value - 1);
		else if(w.Length == 1 && command == "ready")
			Player.Ready = true;
		else if(w.Length == 1 && command == "cancel")
			controller.CancelTargeting();
		else if(w.Length == 1 && command == "undo")
			controller.Undo();
		else if(w.Length == 1 && command == "close")
			controller.browsingView.Close();
		else if(w.Length == 1 && command == "options" && !open)
			ui.OpenOptions();
		else if(w.Length == 1 && open && (command == "back" || command == "quit"))
			options.OnButtonClick(command == "back" ? "Back" : "Quit");
		else if(open && number && command == "audio")
			options.AudioVolume(audioSlider.value = value);
		else if(open && number && command == "music")
			options.MusicVolume(musicSlider.value = value);
		else if(open && w.Length == 2 && command == "skip" && (w[1] == "on" || w[1] == "off"))
			options.ToggleChanged(skipToggle.isOn = w[1] == "on");
		else{
			// An unknown line runs no frame and returns false, so Program does not print the
			// board.
			Console.WriteLine("Not understood: " + line);
			return false;
		}
		Frames(1);
		return true;
	}

	public string Board(){
		// Reads the active division's title, which Game.Start sets, so Board needs that frame to
		// have run first.
		var s = new StringBuilder("Wave " + Game.wave + ", " + Game.currentPhase + " " + Game.combatPhase + ", turn of " + Game.instance.CurrentDivision.title + ", base " + Game.baseHealth + "\n");
		foreach(var cc in UnityEngine.Object.FindObjectsOfType<CardContainer>()){
			s.Append(cc.name + ":" + string.Concat(cc.Select(c => " " + Describe(c))));
			var deck = cc as Deck;
			// Trashed cards keep the deck as their container, so they appear after "trash:" rather
			// than under "Out of play".
			if(deck && deck.trash.Count > 0)
				s.Append(" | trash:" + string.Concat(deck.trash.Select(c => " " + Describe(c))));
			s.Append("\n");
		}
		return s.Append("Out of play:" + string.Concat(UnityEngine.Object.FindObjectsOfType<Card>().Where(c => !c.container).Select(c => " " + Describe(c)))).ToString();
	}

	/// <summary>
	/// For cost 1, power 2, hp 3, damage 1 and revealed, this gives "Rifleman(1c 2/3 -1 R)". F, T
	/// and V mark first strike, trample and invulnerable, and an equipped item adds "on" and its
	/// troop's title.
	/// </summary>
	static string Describe(Card c){
		var ic = c as ItemCard;
		return c.title + "(" + c.cost + "c " + c.power + "/" + c.hp + (c.damage > 0 ? " -" + c.damage : "") + (c.armorValue > 0 ? " armor " + c.armorValue : "")
			+ (c.revealed ? " R" : "") + (c.firstStriker ? " F" : "") + (c.trampler ? " T" : "") + (c.invulnerable ? " V" : "")
			+ (ic && ic.equipee ? " on " + ic.equipee.title : "") + ")";
	}
}
