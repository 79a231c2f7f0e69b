// The engine's part that the scene files would hold: lays out the menu and race scenes' objects
// with the values a scene gives them. Blank sprites and clips stand for the missing art.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scenes as plain objects: Controller makes the kept controller, Menu and Race wire
/// their components, and RunUntil advances frames for the host and the tests.
/// </summary>
public static class Scene
{
    // The kept controller with its sound, as the menu scene holds it.
    public static GameController Controller()
    {
        var go = new GameObject("GameController");
        // The AudioSource goes on first because SoundController looks it up with GetComponent when
        // it plays; adding GameController to this active object runs its Awake at once, which
        // marks it kept.
        go.AddComponent<AudioSource>();
        var game = go.AddComponent<GameController>();
        game.soundController = go.AddComponent<SoundController>();
        game.soundController.buttonClick = new AudioClip { name = "click" };
        game.soundController.cashClip = new AudioClip { name = "cash" };
        return game;
    }

    // Runs frames of 0.05 s, as the engine does, until the player would see what is asked for.
    public static void RunUntil(Func<bool> seen, int frames = 2000)
    {
        while (!seen())
        {
            // With the default 2000 frames this gives up after 100 s of game time at a time scale
            // of 1.
            if (frames-- == 0) throw new TimeoutException();
            Engine.Frame(0.05f);
        }
    }

    static GameObject Hidden(string name)
    {
        // Deactivated before any component is added, so components added later get no Awake or
        // OnEnable until the object is shown.
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    // Gives each public field that the scene leaves empty an object named after it; panels start
    // hidden.
    static T Fill<T>(T c) where T : Component
    {
        // DeclaredOnly keeps to T's own fields, and only null ones are filled, so whatever the
        // caller set beforehand stays; value-type fields are never null and are left alone.
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.GetValue(c) == null))
            f.SetValue(c, f.FieldType == typeof(GameObject) ? Hidden(f.Name)
                : f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0)
                : f.FieldType.IsSubclassOf(typeof(Component)) ? new GameObject(f.Name).AddComponent(f.FieldType)
                : Activator.CreateInstance(f.FieldType));
        return c;
    }

    public class Menu
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these components are already
        /// awake when the constructor sets their fields.
        /// </summary>
        public GameController game = Controller();
        public leaderboard_implementation playGames = new GameObject("PlayGames").AddComponent<leaderboard_implementation>();
        public UIScreensHandler screens = new GameObject("UI").AddComponent<UIScreensHandler>();
        public MissionSelectionUI missions;
        public LevelSelectionUI levels;
        public EnemySelection rival;

        public Menu()
        {
            playGames.achievments = new[] { "first_race", "first_win", "level_five" };
            playGames.leaderboard_id = "distance_board";
            // Nine screens, so indexes 0 to 8 match the screen ids; only the main menu starts
            // shown.
            screens.screens = Enumerable.Range(0, 9).Select(i => Hidden("Screen " + i)).ToArray();
            screens.screens[0].SetActive(true);
            screens.cashPanel = Hidden("Cash panel");
            // Added to a hidden screen, so this component wakes only when setScreen shows it,
            // after Fill has given it its fields.
            missions = screens.screens[1].AddComponent<MissionSelectionUI>();
            missions.missions = Enumerable.Range(1, 3).Select(i => Hidden("Mission lock " + i)).ToArray();
            missions.MissionRoot = new GameObject("Mission list").transform;
            Fill(missions);
            levels = screens.screens[2].AddComponent<LevelSelectionUI>();
            // stagesArray[i] is the lock of level i + 1.
            levels.stagesArray = Enumerable.Range(1, 20).Select(Stage).ToArray();
            // Level n pays n * 200, so level 2 gives 400.
            levels.LevelsReward = Enumerable.Range(1, 20).Select(level => level * 200).ToList();
            Fill(levels);
            rival = screens.screens[8].AddComponent<EnemySelection>();
            // Indexed by level: levels 0 and 1 are free and level n costs (n - 1) * 100, so level
            // 3 costs 200.
            rival.entryLevelsCash = Enumerable.Range(0, 21).Select(level => Math.Max(0, level - 1) * 100).ToArray();
            // One sprite per entry in EnemySelection's own Names, named after it.
            rival.Faces = rival.Names.Select(n => new Sprite { name = n }).ToArray();
            Fill(rival);
        }

        // A level's button: child 0 is its marker; its lock is what the levels screen holds.
        static GameObject Stage(int level)
        {
            var button = new GameObject("Level " + level).transform;
            // The marker is attached first so it is child 0, which the tests reach with
            // GetChild(0).
            Hidden("Marker").transform.parent = button;
            var locked = Hidden("Lock");
            locked.transform.parent = button;
            return locked;
        }
    }

    public class Race
    {
        public Enemy_Handling handling = new GameObject("Enemy_Handling").AddComponent<Enemy_Handling>();
        public player_controls player = new GameObject("Player") { tag = "Player" }.AddComponent<player_controls>();
        /// <summary>
        /// The rival starts active 50 ahead; the three extra bikes and the template held by
        /// Enemy_Handling and Enemy_Manager start inactive.
        /// </summary>
        public Enemy_Bike_AI rival = Bike("Rival", 0, 50);
        public Enemy_Manager manager = new GameObject("Enemy_Manager").AddComponent<Enemy_Manager>();
        public InGameGUI gui = new GameObject("InGameGUI").AddComponent<InGameGUI>();
        public Game_Won won = new GameObject("Game_Won").AddComponent<Game_Won>();
        public Game_Over gameOver;
        public Find_Distance distance = new GameObject("Find_Distance").AddComponent<Find_Distance>();
        public Find_Distance_For_Multi_Player positions = new GameObject("Positions").AddComponent<Find_Distance_For_Multi_Player>();

        public Race()
        {
            // x = 2 keeps the player out of the opposite lane, which InGameGUI counts only where x
            // < 0.
            player.transform.position = new Vector3(2, 0, 0);
            player.gameObject.AddComponent<Animation>();
            player.gameObject.AddComponent<BoxCollider>();
            handling.Bike_2 = Bike("Bike 2", -4, 60, false).gameObject;
            handling.Bike_3 = Bike("Bike 3", 4, 70, false).gameObject;
            handling.Bike_4 = Bike("Bike 4", -2, 80, false).gameObject;
            manager._New__Enemy = Bike("New enemy", 0, 0, false).gameObject;
            gui.Player = player.gameObject;
            gui.Game_Over_Panel = Hidden("Game_Over_Panel");
            // Game_Over sits on the hidden panel, so it wakes only when the panel is shown.
            gameOver = Fill(gui.Game_Over_Panel.AddComponent<Game_Over>());
            won.In_Game_GUI = gui.gameObject;
            won.Unlock_Level = new GameObject("Level_Up").AddComponent<Level_Up>().gameObject;
            Fill(won);
            distance.Player = player.gameObject;
            distance.Enemy = rival.gameObject;
            distance.Enemy_Manage = manager.gameObject;
            distance.Player_Die = gui.gameObject;
            distance.Game_Won = won.gameObject;
            distance.Distance_To_Beat_Enim = 100;
            distance.To_Beat_player = 100;
            Fill(distance);
            positions.Positions = new float[4];
        }

        // A rival bike with its front trigger as a child.
        static Enemy_Bike_AI Bike(string name, float x, float z, bool active = true)
        {
            // Tagged Enemy so that InGameGUI's FindGameObjectsWithTag sees it, while it is active,
            // for the close-call count.
            var bike = new GameObject(name) { tag = "Enemy" };
            bike.SetActive(active);
            bike.transform.position = new Vector3(x, 0, z);
            var front = new GameObject(name + " front");
            front.transform.parent = bike.transform;
            front.AddComponent<BoxCollider>();
            // The trigger sits on a child, and SendMessageUpwards from the child walks up to this
            // parent and its Enemy_Bike_AI.
            front.AddComponent<Front_Speed_Check>();
            var ai = bike.AddComponent<Enemy_Bike_AI>();
            ai.Not_To_Use = true;
            return ai;
        }
    }
}
