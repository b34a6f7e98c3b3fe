// Does the engine's part for the game's scenes on the stand-in of the Unity engine: builds each scene
// in code from the game's scripts, feeds input, steps the frames and shows the state.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds references into the level so Status can read them; after a load away from scene 1 they
/// still point at the cleared level's objects.
/// </summary>
public class Game
{
    public int scene;
    public int frame;
    public Player player;
    public MonstreAI monster;
    public LoadScene pause;
    public Camera camera;
    public SoundManager sound;
    public List<PassRoom> doors = new List<PassRoom>();
    public Image hp;
    public Image monsterHp;
    public GameObject info;
    public GameObject gameOver;
    public GameObject victory;

    public Game()
    {
        // The engine's state is static and shared, so each Game resets it before building the
        // menu.
        Engine.Reset();
        Load(0);
    }

    /// <summary>
    /// Empties the scene and builds scene 0 (the menu), 1 (the level) or 2 (the credits).
    /// </summary>
    public void Load(int index)
    {
        Engine.Clear();
        // Reset on every load; a request left at its old value would make Play reload the scene
        // after every later line.
        SceneManager.requested = -1;
        scene = index;
        if (index == 1)
        {
            BuildLevel();
        }
        else
        {
            // Every index other than 1 gets only this object: 0 names it Menu, any other value
            // Credits.
            new GameObject(index == 0 ? "Menu" : "Credits").AddComponent<RetourScript>();
        }
    }

    /// <summary>
    /// One input line: keys, buttons and Axis=value held for one frame or for *N frames, or
    /// "click Type.Method" for a menu button.
    /// </summary>
    public void Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only a line of exactly two words starting with click presses a button, and it steps no
        // frame. An empty line holds nothing for one frame.
        if (words.Length == 2 && words[0] == "click")
        {
            Click(words[1]);
        }
        else
        {
            List<string> held = new List<string>();
            Dictionary<string, float> axes = new Dictionary<string, float>();
            int frames = 1;
            foreach (string word in words)
            {
                string[] repeat = word.Split('*');
                if (repeat.Length == 2)
                {
                    // One count covers the whole line and the last *N wins: "Horizontal=-0.5
                    // Vertical=0.5*10" holds both axes for 10 frames. A count that is not a number
                    // throws; *0 steps nothing.
                    frames = int.Parse(repeat[1]);
                }
                string[] axis = repeat[0].Split('=');
                if (axis.Length == 2)
                {
                    // Invariant culture, so "0.5" parses the same in every locale.
                    axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
                }
                else if (repeat[0] != "")
                {
                    // A bare "*12" leaves an empty key, which is skipped, so the line only waits
                    // 12 frames.
                    held.Add(repeat[0]);
                }
            }
            Input.Hold(held, axes);
            for (int i = 0; i < frames; i++)
            {
                Engine.Step();
                frame++;
            }
        }
        // Checked once after all frames, so the rest of the line still runs in the old scene after
        // a request.
        if (SceneManager.requested >= 0)
        {
            Load(SceneManager.requested);
        }
    }

    void Click(string button)
    {
        string[] parts = button.Split('.');
        // Walks a copy, so the invoked method may add or remove objects. Types match by short
        // name, and only the first match is invoked.
        foreach (GameObject gameObject in Engine.objects.ToArray())
        {
            foreach (Component component in gameObject.components)
            {
                if (component.GetType().Name == parts[0])
                {
                    // GetMethod finds only public methods, and Invoke passes no arguments. An
                    // unknown method name gives null here and throws; with no matching component
                    // nothing happens.
                    component.GetType().GetMethod(parts[1]).Invoke(component, null);
                    return;
                }
            }
        }
    }

    public string Status()
    {
        string status = "frame=" + frame + " scene=" + scene + " time=" + Number(Time.timeScale);
        if (scene != 1)
        {
            return status;
        }
        // A killed monster is gone from Engine.objects while this field still holds it.
        bool alive = Engine.objects.Contains(monster.gameObject);
        int arrows = 0;
        foreach (GameObject gameObject in Engine.objects)
        {
            arrows += gameObject.tag == "Bullet" ? 1 : 0;
        }
        bool doorSound = false;
        foreach (PassRoom door in doors)
        {
            doorSound |= door.aSource.isPlaying;
        }
        return status + " menu=" + Shown(pause.menu.activeSelf)
            + " player=" + Place(player.transform.position) + " room=" + player.Room?.name
            + " anim=" + (player.sp.GetComponent<Animator>().state ?? "none")
            + " ammo=" + player.ammoText.text
            + " swordIcon=" + Number(player.swordIcon.GetComponent<RawImage>().color.a)
            + " bowIcon=" + Number(player.bowIcon.GetComponent<RawImage>().color.a)
            + " sword=" + Shown(player.childSword.activeSelf) + " bow=" + Shown(player.bow.activeSelf)
            + " hp=" + Number(hp.fillAmount) + " gameover=" + Shown(gameOver.activeSelf) + " info=" + Shown(info.activeSelf)
            + " monster=" + (alive ? Place(monster.transform.position) : "gone") + " monsterRoom=" + monster.Room?.name
            + " together=" + Shown(monster.together) + " aura=" + Number(monster.aura.transform.localScale.x)
            + " monsterHp=" + Number(monsterHp.fillAmount) + " victory=" + Shown(victory.activeSelf)
            + " monsterSound=" + Shown(sound.aSource.enabled) + " doorSound=" + Shown(doorSound)
            + " arrows=" + arrows + " camera=" + Place(camera.transform.position);
    }

    static string Number(float value)
    {
        return value.ToString("0.00", CultureInfo.InvariantCulture);
    }

    static string Place(Vector3 position)
    {
        return Number(position.x) + "," + Number(position.y);
    }

    static string Shown(bool shown)
    {
        return shown ? "on" : "off";
    }

    static GameObject Make(string name, string tag, float x, float y, float z, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag ?? gameObject.tag;
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform);
        }
        // Set after parenting, so the coordinates are relative to the parent: the sword at (0, -1)
        // sits one unit below the sprite.
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }

    static GameObject Circle(GameObject gameObject, float radius)
    {
        gameObject.AddComponent<Collider2D>().radius = radius;
        return gameObject;
    }

    GameObject Room(string name, float x, float y)
    {
        // The tag equals the name, so GameObject.FindWithTag(name) finds the room.
        GameObject room = Make(name, name, x, y, 0);
        room.AddComponent<Room>().name = name;
        room.AddComponent<SpriteRenderer>();
        return room;
    }

    void Doors(float x1, float y1, GameObject room1, float x2, float y2, GameObject room2)
    {
        // Each door stands in one room, leads to the other and exits at its twin: the door at (4,
        // 0) in the bedroom sends the player to the hall door at (16, 0).
        PassRoom first = Door(x1, y1, room2);
        PassRoom second = Door(x2, y2, room1);
        first.exitDoor = second.transform;
        second.exitDoor = first.transform;
    }

    PassRoom Door(float x, float y, GameObject room)
    {
        PassRoom door = Circle(Make("Door", "Door", x, y, 0), 1).AddComponent<PassRoom>();
        door.aSource = door.gameObject.AddComponent<AudioSource>();
        door.player = player.transform;
        door.room = room;
        doors.Add(door);
        return door;
    }

    void BuildLevel()
    {
        // The list outlives reloads; without clearing, Status would also read earlier levels'
        // doors, and doors[0] would not be this level's first door.
        doors.Clear();
        GameObject bedroom = Room("Chambre_1er", 0, 0);
        GameObject hall = Room("Couloir_RC", 20, 0);
        GameObject lounge = Room("Salon", 40, 0);
        GameObject kitchen = Room("Cuisine", 20, 20);
        bedroom.GetComponent<Room>().R1 = hall;
        hall.GetComponent<Room>().R1 = bedroom;
        hall.GetComponent<Room>().R2 = lounge;
        hall.GetComponent<Room>().R3 = kitchen;
        lounge.GetComponent<Room>().R1 = hall;
        kitchen.GetComponent<Room>().R1 = hall;

        hp = new GameObject("PlayerHealth").AddComponent<Image>();
        monsterHp = new GameObject("MonsterHealth").AddComponent<Image>();
        info = new GameObject("InfoText");
        info.AddComponent<Text>().text = "Open";
        gameOver = new GameObject("GameOver");
        victory = new GameObject("Victory");

        GameObject body = Circle(Make("Player", "Player", 0, 0, -2), 0.5f);
        player = body.AddComponent<Player>();
        body.AddComponent<TouchInteraction>().txtInfo = info;
        player.sp = Make("Sprite", null, 0, 0, 0, body);
        player.sp.AddComponent<Animator>();
        player.shootPosition = Make("ShootPosition", null, 0, -1, 0, player.sp).transform;
        player.childSword = Circle(Make("Sword", "sword", 0, -1, 0, player.sp), 0.5f);
        player.childSword.SetActive(false);
        player.bow = Make("Bow", null, 0, 0, 0, body);
        player.bow.SetActive(false);
        player.munition = Engine.Prefab(Circle(Make("Arrow", "Bullet", 0, 0, 0), 0.2f));
        player.munition.AddComponent<bulletScript>();
        player.ammoText = new GameObject("AmmoText").AddComponent<Text>();
        player.swordIcon = new GameObject("SwordIcon");
        player.swordIcon.AddComponent<RawImage>();
        player.bowIcon = new GameObject("BowIcon");
        player.bowIcon.AddComponent<RawImage>();

        // Door reads player.transform, so these calls must come after the player is built.
        Doors(4, 0, bedroom, 16, 0, hall);
        Doors(24, 0, hall, 36, 0, lounge);
        Doors(20, 4, hall, 20, 16, kitchen);

        Circle(Make("AmmoPile", null, 0, -3, 0), 0.5f).AddComponent<AmmoPile>();
        Circle(Make("BowPickup", null, -3, 0, 0), 0.5f).AddComponent<bow>();
        Circle(Make("SwordPickup", null, 0, 3, 0), 0.5f).AddComponent<sword>();

        GameObject beast = Circle(Make("Monstre", "Monstre", 20, 0, -2), 0.5f);
        monster = beast.AddComponent<MonstreAI>();
        monster.scaleAura = 0.01f;
        monster.aura = Circle(Make("Aura", null, 0, 0, 0, beast), 0.5f);
        monster.aura.transform.localScale = new Vector3(2.5f, 2.5f, 1);
        TouchZoneDegat zone = monster.aura.AddComponent<TouchZoneDegat>();
        zone.degat = 0.5f;
        zone.imgVie = hp;
        zone.ImgGameOver = gameOver;
        monster.imgVieEnnemie = monsterHp.gameObject;
        monster.imgVictoire = victory;

        camera = Make("Camera", null, 0, 0, -10).AddComponent<Camera>();
        camera.target = body.transform;
        pause = new GameObject("PauseMenu").AddComponent<LoadScene>();
        pause.menu = new GameObject("MenuPanel");
        sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.sMonstre = monster;
        sound.aSource = sound.gameObject.AddComponent<AudioSource>();
    }
}
