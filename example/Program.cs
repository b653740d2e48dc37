// The start: plays the engine's part. It builds the Menu and GamePlay scenes from the scripts in src/,
// runs frames (Start, Update, due Invokes, LateUpdate, physics steps, scene loads) and reads the
// player's commands from standard input, one a line; README.md lists them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each frame advances 0.02 real seconds, so wait 1.9 runs round(1.9 / 0.02) = 95 frames. At
    /// timeScale 1 the equal physics step gives one OnTriggerStay round per frame, and at timeScale
    /// 0 it gives none.
    /// </summary>
    const float FrameSeconds = 0.02f, PhysicsStep = 0.02f;
    /// <summary>
    /// Lets Method find private and protected handlers such as Start and Update as well as public
    /// ones; Click refuses non-public methods on its own.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// Components whose Start has already been called, so StartNew calls each Start once; Load
    /// empties it along with the scene.
    /// </summary>
    static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    /// <summary>
    /// Objects the truck is inside now; each physics step sends them OnTriggerStay. Every enter
    /// adds an entry and every exit removes one, so an object entered twice and exited once stays
    /// listed.
    /// </summary>
    static readonly List<GameObject> triggersEntered = new List<GameObject>();
    /// <summary>
    /// Materials and textures by name. Load never clears this, so a texture set on a material in
    /// one scene is still set in the next.
    /// </summary>
    static readonly Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Scaled game time not yet spent on physics steps, carried over from frame to frame.
    /// </summary>
    static float physicsTime;

    public static void Main()
    {
        Load("Menu");
        for (string line; (line = Console.ReadLine()) != null;) Command(line);
    }

    public static void Load(string scene)
    {
        // The old scene's objects, started components and entered triggers are dropped. Pending
        // Invokes stay, but RunDueInvokes skips those whose object is no longer loaded; game time
        // is not reset.
        GameObject.loaded.Clear();
        started.Clear();
        triggersEntered.Clear();
        // While this is set Debug.Log prints nothing, so building, filling fields and hiding stay
        // silent; the scene line and the prints of Start come after it is cleared.
        Application.isLoadingLevel = true;
        var hidden = scene == "Menu" ? BuildMenu() : BuildGamePlay();
        // Part fills every public field still null on a script, by the field's type and name;
        // fields the builders set are left alone, and so are value types, which are never null.
        // Scripts copies the object list, so objects Part creates here do not disturb the loop.
        foreach (var c in Scripts()) foreach (var f in c.GetType().GetFields()) if (f.GetValue(c) == null) f.SetValue(c, Part(f.FieldType, f.Name));
        // Each listed name must exist by now, either built or created for a field, because Find
        // gives null for an unknown name. Hiding after the fill lets a field name an object that
        // starts hidden.
        foreach (var name in hidden.Split(' ')) Find(name).SetActive(false);
        Application.isLoadingLevel = false;
        Console.WriteLine("scene " + scene);
        // Start runs on active components before any command, so a scene's opening prints follow
        // the scene line.
        StartNew();
    }

    public static void Command(string line)
    {
        // Only a bad number, a missing word or a null object, such as an unknown name, becomes
        // this message; other exceptions reach the caller. Exceptions thrown inside game methods
        // never get here, because Call prints them.
        try { Do(line.Trim().Split(' ')); }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException) { Console.WriteLine("cannot read " + line); }
    }

    static void Do(string[] words)
    {
        // The second word names the object for enter, exit, type, move and look; with one word
        // this is null.
        var target = words.Length > 1 ? Find(words[1]) : null;
        switch (words[0])
        {
            // A blank line, or one whose first word is #, runs no frame.
            case "": case "#": return;
            case "wait":
                // Runs round(seconds / 0.02) frames, so wait 0.2 runs 10. It returns without the
                // extra frame the other commands get.
                for (int i = (int)Math.Round(Number(words[1]) / FrameSeconds); i > 0; i--) Frame();
                return;
            // The words after the button are joined into one argument, so "click
            // CargoTruck.raceForwardPointer down" passes the string down.
            case "click": Click(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null); break;
            case "key":
                KeyCode key;
                if (!Enum.TryParse(words[1], out key)) { Console.WriteLine("no key " + words[1]); return; }
                // The key counts as down only for the frame that follows, because Frame clears it
                // after LateUpdate. Only names in the KeyCode enum parse.
                Input.keyDown = key;
                break;
            case "enter": case "exit": case "type": case "move": case "look":
                if (target == null) { Console.WriteLine("no object " + words[1]); return; }
                // The truck's collider is the argument; in a scene with no active object tagged
                // Truck it is null.
                if (words[0] == "enter") { Send(target, "OnTriggerEnter", Truck()); triggersEntered.Add(target); }
                if (words[0] == "exit") { Send(target, "OnTriggerExit", Truck()); triggersEntered.Remove(target); }
                // Text set this way prints nothing, and an object without an InputField ends in
                // the cannot read message.
                if (words[0] == "type") target.GetComponent<InputField>().text = string.Join(" ", words.Skip(2));
                if (words[0] == "move") target.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                if (words[0] != "look") break;
                // look reports without running a frame, so it can go between steps without moving
                // time.
                Console.WriteLine(target.name + " at " + target.transform.position + " facing " + target.transform.forward);
                return;
            default: Console.WriteLine("unknown command " + words[0]); return;
        }
        // Every command that breaks out of the switch runs one frame, which is 0.02 s of game time
        // at normal scale; look, wait, blank lines and failures return before it.
        Frame();
    }

    // A button bound to a public method of a component, found by its object's name or its type's name.
    static void Click(string button, string argument)
    {
        // "MenuManager.LoadLevel 4" splits at the last dot into owner MenuManager and method
        // LoadLevel, with the int 4 as the argument. Text that is not an int stays a string. With
        // no dot the owner is empty and the whole word is the method name.
        int dot = button.LastIndexOf('.'), number;
        object[] args = argument == null ? new object[0] : new object[] { int.TryParse(argument, out number) ? (object)number : argument };
        string owner = dot < 0 ? "" : button.Substring(0, dot);
        var found = Find(owner);
        // Components on the object with the owner's name come first, then every loaded component
        // whose class has that name. Neither list checks activeInHierarchy, so buttons on hidden
        // objects can still be clicked.
        var components = (found == null ? new MonoBehaviour[0] : found.GetComponents<MonoBehaviour>())
            .Concat(GameObject.loaded.SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(c => c.GetType().Name == owner));
        foreach (var c in components)
        {
            // The first candidate with a public method of that name and argument count is called;
            // a non-void result is printed after the method name.
            var method = Method(c.GetType(), button.Substring(dot + 1), args.Length);
            if (method == null || !method.IsPublic) continue;
            var result = Call(c, method, args);
            if (method.ReturnType != typeof(void)) Console.WriteLine(method.Name + " returns " + result);
            return;
        }
        // Printed when no candidate has a matching public method; a frame still follows.
        Console.WriteLine("no button " + button);
    }

    static void Frame()
    {
        // Time moves first, so Update sees the new Time.time and a deltaTime that is 0 while
        // timeScale is 0.
        Time.Advance(FrameSeconds);
        // Components activated or created since the last frame get Start before any Update.
        StartNew();
        // Each step spends 0.02 s of scaled time. The 1e-6 margin keeps float error from leaving a
        // step unrun, so at timeScale 1 every frame runs exactly one step.
        for (physicsTime += Time.deltaTime; physicsTime >= PhysicsStep - 1e-6f; physicsTime -= PhysicsStep)
            foreach (var trigger in triggersEntered.ToList()) Send(trigger, "OnTriggerStay", Truck());
        // A copy of the list lets Update create objects; Send skips inactive ones.
        foreach (var g in GameObject.loaded.ToList()) Send(g, "Update");
        // An exception from a due Invoke ends this frame's Invokes and prints its message. The
        // failed call is already removed, and calls still due run next frame.
        try { MonoBehaviour.RunDueInvokes(); }
        catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        foreach (var g in GameObject.loaded.ToList()) Send(g, "LateUpdate");
        Input.keyDown = null;
        // A LoadLevel from any step of this frame takes effect only here, after LateUpdate, so the
        // rest of the frame still ran in the old scene.
        var scene = Application.TakeLevelAsked();
        if (scene != null) Load(scene);
    }

    static void StartNew()
    {
        // Repeats until a pass starts nothing, so a component that a Start creates or activates
        // also starts in this call. A component is marked started before its Start runs, even when
        // it has no Start or Start throws; inactive ones wait until they are active.
        for (bool more = true; more;)
        {
            more = false;
            foreach (var c in GameObject.loaded.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()))
                if (started.Add(c)) { more = true; Call(c, Method(c.GetType(), "Start", 0), new object[0]); }
        }
    }

    static void Send(GameObject target, string message, params object[] args)
    {
        // Inactive objects, including children of a hidden parent, get no message.
        if (!target.activeInHierarchy) return;
        // Each MonoBehaviour with a method of that name and argument count, of any visibility, is
        // called; the others are skipped.
        foreach (var c in target.GetComponents<MonoBehaviour>()) Call(c, Method(c.GetType(), message, args.Length), args);
    }

    /// <summary>
    /// Caches lookups by type, name and argument count, including misses, which are stored as null.
    /// </summary>
    static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

    static MethodInfo Method(Type type, string name, int parameters)
    {
        var key = Tuple.Create(type, name, parameters);
        MethodInfo m;
        if (!methods.TryGetValue(key, out m))
            methods[key] = m = type.GetMethods(Members).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
        return m;
    }

    static object Call(Component c, MethodInfo m, object[] args)
    {
        if (m == null) return null;
        // A thrown exception is printed with the inner message of the reflection wrapper and the
        // run goes on, returning null.
        try { return m.Invoke(c, args); }
        catch (Exception e) { Console.WriteLine("error in " + c.GetType().Name + "." + m.Name + ": " + (e.InnerException ?? e).Message); return null; }
    }

    /// <summary>
    /// Invariant culture, so 1.9 reads the same under any locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// With several objects of one name, the one created earliest wins.
    /// </summary>
    static GameObject Find(string name) { return GameObject.loaded.FirstOrDefault(g => g.name == name); }

    // The level's truck: the active object tagged "Truck".
    static Collider Truck()
    {
        // In GamePlay both trucks are tagged, so hiding CargoTruckObject or MiniTruckObject
        // decides which one answers. In Menu nothing is tagged and this gives null.
        return GameObject.loaded.Where(g => g.tag == "Truck" && g.activeInHierarchy).Select(g => g.GetComponent<Collider>()).FirstOrDefault();
    }

    static IEnumerable<MonoBehaviour> Scripts()
    {
        // Only components whose class comes from GameManager's assembly count, so Part fills no
        // fields of engine classes. The copied list lets callers create objects while they
        // enumerate.
        return GameObject.loaded.ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(c => c.GetType().Assembly == typeof(GameManager).Assembly);
    }

    // ---- Scenes. Every public field a builder leaves empty is filled with the object of the field's
    // name (created on first use), a component of the scripts with the scene's one of that type, and a
    // material or texture with the asset of that name, which both scenes share.

    static GameObject Obj(string name, string parent = null)
    {
        // Reuses an object with the same name, so builders and field filling share one object per
        // name.
        var g = Find(name) ?? new GameObject(name);
        // Given a parent, every call re-parents the object and creates the parent if it is new.
        if (parent != null) g.transform.parent = Obj(parent).transform;
        return g;
    }

    /// <summary>
    /// Returns the component of that type already on the object or adds one, so a second Add for
    /// the same pair gives the same component.
    /// </summary>
    static T Add<T>(string name, string parent = null) where T : Component { return (T)Get(Obj(name, parent), typeof(T)); }

    static Component Get(GameObject g, Type type) { return g.GetComponent(type) ?? g.AddComponent(type); }

    static object Part(Type type, string name)
    {
        if (type == typeof(GameObject)) return Obj(name);
        if (type == typeof(Transform)) return Obj(name).transform;
        if (type == typeof(Material) || type == typeof(Texture))
        {
            UnityEngine.Object asset;
            if (assets.TryGetValue(name, out asset)) return asset;
            // The first request for a name creates the asset with the field's type. Every later
            // request from either scene gets that same instance, whatever type it asks for.
            asset = assets[name] = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        // A script-typed field gets the first fitting script anywhere in the scene; First throws
        // if there is none.
        if (type.Assembly == typeof(GameManager).Assembly) return Scripts().First(type.IsInstanceOfType);
        // Other components are got or added on the object with the field's name. Any other type,
        // such as an array, stays null.
        return typeof(Component).IsAssignableFrom(type) ? Get(Obj(name), type) : null;
    }

    static void Clips(string name, params string[] clips)
    {
        // The first clip added is the one Animation.Play reports, so CargoTruckDriver plays Phone
        // before its later clips.
        foreach (var clip in clips) Add<Animation>(name).AddClip(new AnimationClip { name = clip }, clip);
    }

    static GameObject[] Levels(string prefix, int from)
    {
        // Range(from, 11 - from) covers from up to 10, with 0 mapped to null. From 0 gives 11
        // entries, so index n is level n; from 1 gives Lock1 to Lock10 at indices 0 to 9.
        return Enumerable.Range(from, 11 - from).Select(n => n == 0 ? null : Obj(prefix + n)).ToArray();
    }

    static string BuildMenu()
    {
        Add<MenuManager>("MenuManager");
        Add<RateUsHandler>("MenuManager");
        Add<removeAds>("MenuManager");
        Add<truckSelection>("TruckSelectionTextures");
        Add<SettinsScript>("Settings");
        Add<aboutUsScript>("AboutUs");
        Add<LevelSelection>("LevelSelection").Locks = Levels("Lock", 1);
        // These names are hidden once the fields are filled.
        return "Settings AboutUs LevelSelection TruckSelectionTextures TruckSelection Loading MiniTruck CargoTruck Paint RateUsDialogue MusicOff SFXOff";
    }

    static string BuildGamePlay()
    {
        foreach (var truck in new[] { "CargoTruck", "MiniTruck" })
        {
            // Each truck is a child of its Object holder, so hiding the holder makes the truck
            // inactive and Truck() skips it.
            var g = Obj(truck, truck + "Object");
            g.tag = "Truck";
            g.AddComponent<Collider>();
            g.AddComponent<EVP.VehicleStandardInput>();
            g.AddComponent<EVP.RigidbodyPause>();
        }
        var manager = Add<GameManager>("GameManager");
        // Index 0 is null, so level n's start is at index n.
        manager.StartingPositions = Levels("Start", 0).Select(g => g == null ? null : g.transform).ToArray();
        manager.Destinations = Levels("Destination", 0);
        // Level n's limit is at index n - 1 and equals 50 + 10n: 60 s for level 1, 80 s for level
        // 3 and 90 s for level 4.
        Add<stopWatch>("GameManager").TotalTime = Enumerable.Range(1, 10).Select(n => 50f + 10 * n).ToArray();
        var pause = Add<PauseScript>("GameManager");
        pause.CargoTruckInput = Obj("CargoTruck").GetComponent<EVP.VehicleStandardInput>();
        pause.MiniTruckInput = Obj("MiniTruck").GetComponent<EVP.VehicleStandardInput>();
        Add<BuyingSelling>("GameManager");
        Add<SoundManager>("GameManager").GamePlayTracks = new[] { Add<AudioSource>("Track1"), Add<AudioSource>("Track2"), Add<AudioSource>("Track3") };
        Add<PlayerProfile>("GameManager");
        Add<CarController>("TruckControls");
        var map = Add<MAP_Handler>("Map");
        map.Profile = Obj("PlayerProfile");
        map.Controller = Obj("TruckControls");
        Add<followMiniMap>("MiniMapCamera");
        Add<ArrowHandlerScript>("ArrowHandler").Destination = Levels("Destination", 1);
        // Level n starts at (10n, 0, 0) and delivers at (100n, 0, 100), with its marker as a child
        // of the destination.
        for (int n = 1; n <= 10; n++)
        {
            Add<Delivered>("Destination" + n);
            Obj("Marker" + n, "Destination" + n);
            Obj("Start" + n).transform.position = new Vector3(10 * n, 0, 0);
            Obj("Destination" + n).transform.position = new Vector3(100 * n, 0, 100);
        }
        Add<PaintShop>("PaintShop");
        var paintUI = Add<truckSelection>("TruckSelectionPaintShop");
        paintUI.MiniTruck = Obj("PaintShopMiniTruck");
        paintUI.CargoTruck = Obj("PaintShopCargoTruck");
        Add<SWS.splineMove>("Cycle");
        Add<AccidentHandler>("CycleTrigger", "Cycle");
        Add<SWS.splineMove>("TrafficCar");
        Clips("TrafficCar", "Drive");
        Add<TrafficMovementHandler>("TrafficCar");
        Obj("TrafficCarBody", "TrafficCar");
        // Parts 0 to 3 come first and Wheel1 to Wheel4 after, all under TrafficCarBody, so child
        // indices 4 to 7 are the wheels.
        for (int i = 0; i < 8; i++) Obj(i < 4 ? "TrafficCarPart" + i : "Wheel" + (i - 3), "TrafficCarBody");
        for (int i = 1; i <= 4; i++) Clips("Wheel" + i, "Spin");
        Add<DrivingCar>("DrivingCar");
        Clips("CargoTruckDriver", "Phone", "GettingInCar", "DrivingTruck");
        Clips("MiniTruckDriver", "Phone");
        Clips("TruckDoor", "Open");
        Clips("CargoBoy", "CarryingBox", "PlacingBox");
        Clips("Cycle", "Accident");
        // Every destination starts hidden, along with the dialogues, cameras and controls listed
        // before it.
        return "CargoTruckObject MiniTruckObject Map TruckControls PlayerProfile CargoTruckObjective MiniTruckObjective SkipButton "
            + "CargoDriverCamera MiniTruckDriverCamera ObjectiveCompleteDialogue ObjectiveFailDialogue ObjectiveFailAccidentDialogue "
            + "PauseDialogue SettingsDialogue FullMapCamera BackButton RaceButton BrakeButton RightIndicator1 RightIndicator2 "
            + "LeftIndicator1 LeftIndicator2 HighBeam1 HighBeam2 DashboardButtons SFXOff MusicOff FM_Off EnterName CargoBoy "
            + "ReceivingBoy ParkingImage PaintShopObject EnteringDoor ExitingDoor TruckSelectionPaintShop TruckSelectionPaintShopUI "
            + "Paint PaintShopMiniTruck PaintShopCargoTruck AccidentCamera CarControllers CarEngineAudio MainCamera "
            + string.Join(" ", Enumerable.Range(1, 10).Select(n => "Destination" + n));
    }
}
