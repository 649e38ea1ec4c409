// Plays the Unity editor's part: builds the scene, runs its frames on keys from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

// Builds the scene, prints every object's name and position, then reads standard input until it
// ends. A line "Try" calls the manager's Try and reprints the scene. Any other line names held
// keys and a frame count to step. After every line one status line reports the player, the
// counters and texts, the end panel, the inventory slots and the three enemies. Level keeps the
// built objects in static fields, so Status and the tests can reach them after each Load.
Level.Load();
Level.PrintScene();
for (string line; (line = Console.ReadLine()) != null;)
{
    if (line.Trim() == "Try")
    {
        Level.manager.Try();
        Level.PrintScene();
    }
    else
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Numeric words are dropped, and unknown key names become KeyCode.None instead of
        // throwing. Only the last word is read as the frame count: "RightArrow UpArrow 10" holds
        // both arrows for 10 frames, while "5 RightArrow" runs just 1 frame.
        KeyCode[] keys = words.Where(w => !int.TryParse(w, out _)).Select(w => Enum.TryParse(w, out KeyCode key) ? key : KeyCode.None).ToArray();
        Level.Play(int.TryParse(words.LastOrDefault(), out int frames) ? frames : 1, keys);
    }
    Console.WriteLine(Level.Status());
}

public static class Level
{
    public static GameObject player, panel, walker, watcher, hunter;
    public static OyunKazanma manager;
    public static TextMeshProUGUI energyText, timeText;

    /// <summary>
    /// Registers Build as scene 0 when Level is first touched, which is before Load asks for index
    /// 0.
    /// </summary>
    static Level() => SceneManager.scenes.Add(Build);

    public static void Load() => SceneManager.LoadScene(0);

    /// <summary>
    /// Keys stay held for every frame but count as pressed only in the first, so a key-down
    /// reaction happens once per call. Each call replaces both sets, which releases keys from the
    /// previous call.
    /// </summary>
    public static void Play(int frames, params KeyCode[] keys)
    {
        Input.held = new HashSet<KeyCode>(keys);
        Input.pressed = new HashSet<KeyCode>(keys);
        for (int i = 0; i < frames; i++)
        {
            Engine.Step();
            Input.pressed.Clear();
        }
    }

    /// <summary>
    /// Runs inside LoadScene after the engine's lists are cleared. The texts and the end panel are
    /// made before the scripts that point at them, and the panel starts inactive.
    /// </summary>
    static void Build()
    {
        energyText = new GameObject("EnergyText").AddComponent<TextMeshProUGUI>();
        timeText = new GameObject("TimeText").AddComponent<TextMeshProUGUI>();
        panel = new GameObject("EndPanel");
        panel.SetActive(false);
        GameObject game = new GameObject("GameManager");
        manager = game.AddComponent<OyunKazanma>();
        manager.endGamePanel = panel;
        game.AddComponent<timer>().textScore = timeText;

        player = Place("Player", 0, 0, 0.5f, "Player");
        // Layer 6 is the one selected by the watcher's target mask 1 << 6.
        player.layer = 6;
        PlayerMovment movement = player.AddComponent<PlayerMovment>();
        movement.rb = player.AddComponent<Rigidbody2D>();
        movement.animator = player.AddComponent<Animator>();
        Inventory inventory = player.AddComponent<Inventory>();
        inventory.playerInventory = new SCInventory();
        inventory.playerInventory.inventorySlots.AddRange(new[] { new Slot(), new Slot(), new Slot() });
        inventory.energyCount = energyText;

        // Keys sit at x = 2 to 10 on the player's row. With radii 0.5 and 0.3, a key is touched
        // once the two centres are nearer than 0.8.
        for (int i = 0; i < 9; i++)
        {
            Place("Key", 2 + i, 0, 0.3f).AddComponent<KeyPickUp>();
        }
        for (int i = 0; i < 2; i++)
        {
            Place("Monster", 0, 2 + i, 0.3f).AddComponent<MonsterPickup>().energyCount = energyText;
        }
        // The same apple instance is placed twice, and the tests expect the pair to end up in one
        // slot as "Apple 2".
        SCFood apple = new SCFood { itemName = "Apple", canStackable = true };
        SCItem[] items = { apple, apple, new SCMaterial { itemName = "Wood", canStackable = true }, new SCTool { itemName = "Axe" } };
        for (int i = 0; i < items.Length; i++)
        {
            // Items lie below the player at y = -2, -3, -4 and -5, in array order.
            Place(items[i].itemName, 0, -2 - i, 0.3f, "Item").AddComponent<Items>().item = items[i];
        }

        walker = Place("RandomWalker", -12, 12, 0.5f);
        walker.AddComponent<GameOver>().endGamePanel = panel;
        walker.AddComponent<Rigidbody2D>();
        walker.AddComponent<RandomWalk>();
        watcher = Place("Watcher", -8, -4, 0.5f);
        watcher.AddComponent<GameOver>().endGamePanel = panel;
        GorusAlani eyes = watcher.AddComponent<GorusAlani>();
        eyes.targetLayer.value = 1 << 6;
        eyes.obstructionLayer.value = 1 << 7;
        // The wall is on layer 7, matching the obstruction mask, and sits at (-8, -2) between the
        // watcher and the player's row.
        Place("Wall", -8, -2, 0.5f).layer = 7;

        // Radius 3 gives the hunter a wide collider: the player's 0.5 radius touches it anywhere
        // within 3.5 units.
        hunter = Place("Hunter", 8, 8, 3f);
        hunter.AddComponent<NavMeshAgent>().speed = 2f;
        Deneme3 chase = hunter.AddComponent<Deneme3>();
        chase.animator = hunter.AddComponent<Animator>();
        foreach (Vector3 point in new[] { new Vector3(6, 8), new Vector3(10, 8), new Vector3(8, 6) })
        {
            Transform patrol = new GameObject("PatrolPoint").transform;
            patrol.position = point;
            chase.patrolPoints.Add(patrol);
        }
    }

    /// <summary>
    /// Every placed object gets a circle collider, so each one joins the engine's pairwise overlap
    /// check every frame.
    /// </summary>
    static GameObject Place(string name, float x, float y, float radius, string tag = "Untagged")
    {
        GameObject item = new GameObject(name) { tag = tag };
        item.transform.position = new Vector3(x, y);
        item.AddComponent<Collider2D>().radius = radius;
        return item;
    }

    static string At(GameObject item) => $"({item.transform.position.x:F2}, {item.transform.position.y:F2})";

    public static void PrintScene() => Engine.objects.ForEach(o => Console.WriteLine($"{o.name} {At(o)}"));

    public static string[] Slots() => player.GetComponent<Inventory>().playerInventory.inventorySlots.Select(s => $"{s.item?.itemName ?? "empty"} {s.itemCount}").ToArray();

    public static string Status()
    {
        Animator looks = player.GetComponent<Animator>();
        return $"player {At(player)} speed {player.GetComponent<PlayerMovment>().moveSpeed} {string.Join(" ", new[] { "ifUp", "ifDown", "isHorizontal" }.Select(flag => $"{flag} {looks.GetBool(flag)}"))}"
            + $" | keys {PlayerPrefs.GetInt("itemSayisi")} energy {energyText.text} time {timeText.text}"
            + $" best {PlayerPrefs.GetFloat("bestScore")} end panel {panel.activeSelf} | slots [{string.Join(", ", Slots())}] | walker {At(walker)}"
            + $" watcher {At(watcher)} sees {watcher.GetComponent<GorusAlani>().CanSeePlayer} hunter {At(hunter)} isRange {hunter.GetComponent<Animator>().GetBool("isRange")}";
    }
}
