/*
 * Builds every scene in code. Register maps each scene name to a builder that Engine.Load runs
 * after clearing the old scene, and it also makes the one prefab that all scenes share. Builders
 * create objects with New, which puts them straight into the scene, then add components and fill
 * serialized fields, private ones through Set. Objects meant only as templates are taken out of
 * the scene with Engine.Prefab and handed to scripts.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code with the values a scene file would hold.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before the first Engine.Load, since Load only looks builders up here; the builders
    /// themselves run later, once per load.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["MainMenu"] = MainMenu;
        Engine.Scenes["Controls"] = () => Screen("Controls").AddComponent<ControlMenuController>().nextSceneName = "Level 1";
        Engine.Scenes["Level 1"] = Level1;
        Engine.Scenes["End"] = () => Screen("End").AddComponent<returnToMenu>();

        // The pouf is made before any scene is loaded, and Engine.Prefab takes it out of
        // Engine.Objects. No load destroys it, so it stays reachable through
        // Resources.Load("pouf") in every scene.
        GameObject pouf = Engine.Prefab(New("pouf", 0, 0));
        Sprite(pouf);
        pouf.AddComponent<poof>();
        // Half a second into the Pouf state, the animator sends AnimationEnd, once, to the
        // object's scripts.
        Animate(pouf, new[] { new AnimatorState("Pouf", typeof(poufBehaviour)) { length = 0.5f, endEvent = "AnimationEnd" } });
        Resources.objects["pouf"] = pouf;
    }

    private static void MainMenu()
    {
        Screen("Menu", 1).AddComponent<MainMenuController>().nextSceneName = "Level 1";
        MenuEntry("Start", 0).AddComponent<StartGameUI>().nextSceneName = "Controls";
        MenuEntry("Quit", -1).AddComponent<QuitButton>();
    }

    private static GameObject MenuEntry(string name, float y)
    {
        GameObject entry = Screen(name, y);
        entry.AddComponent<Button>();
        entry.AddComponent<OnHoverMainMenu>();
        // Each entry gets a child screen that starts inactive, so the host's printout and
        // GameObject.Find skip it until something activates it.
        Screen("Image", 0, entry).SetActive(false);
        return entry;
    }

    private static void Level1()
    {
        // Ground centred at x 20 with width 60 spans x -10 to 50, with its top at y 0; the wall
        // spans x -6 to -5 and y 0 to 6; the ledge spans x 4 to 10, with its top at 1.2.
        Solid("Ground", 20, -0.5f, 60, 1);
        Solid("Wall", -5.5f, 3, 1, 6).tag = "Wall";
        Solid("Ledge", 7, 0.6f, 6, 1.2f);

        GameObject slash = Engine.Prefab(New("slash", 0, 0));
        Sprite(slash);
        Box(slash, 1, 1, true);
        slash.AddComponent<Rigidbody2D>().gravityScale = 0;
        slash.AddComponent<AttackHitBox>().length = 0.2f;

        GameObject puce = New("puce", 0, 0, null, "Puce");
        Sprite(puce);
        Box(puce, 0.5f, 0.5f);
        puce.AddComponent<Rigidbody2D>();
        Animate(puce, new[] { new AnimatorState("Flee", typeof(StateFlee)) });
        Puce carried = puce.AddComponent<Puce>();
        Set(carried, "_speed", 1f);
        carried.flag = New("flag", 0, 0.5f, puce).AddComponent<SpriteRenderer>();
        carried.attackSprite = new Sprite("attack");
        carried.rightSprite = new Sprite("right");
        carried.leftSprite = new Sprite("left");
        carried.jumpSprite = new Sprite("jump");
        // The puce becomes a prefab only after every field and child is set, so the child flag
        // leaves the scene with it. Instantiate points carried.flag at each copy's own flag.
        Engine.Prefab(puce);

        GameObject player = New("Player", 0, 0.5f, null, "Player");
        Sprite(player);
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        body.constraints = RigidbodyConstraints2D.FreezeRotation;
        Box(player, 0.8f, 1);
        // Idle is the default state because it is first. Transitions are tried in this order, so
        // from Idle with both isJumping and jumpPart3 true the player enters Jump1, not Jump3.
        Animator animator = Animate(player,
            new[] { new AnimatorState("Idle", typeof(StateIdle)), new AnimatorState("Jump1", typeof(StatePlayerJump)),
                new AnimatorState("Jump2", typeof(StatePlayerJump2)), new AnimatorState("Jump3", typeof(StatePlayerJump3)) },
            ("Idle", "Jump1", "isJumping", true), ("Idle", "Jump3", "jumpPart3", true), ("Jump1", "Jump2", "jumpPart2", true),
            ("Jump2", "Jump3", "jumpPart3", true), ("Jump3", "Idle", "hasLanded", true));
        ChatracterController controller = player.AddComponent<ChatracterController>();
        foreach (bool isLeft in new[] { true, false })
        {
            // The player's box spans x -0.4 to 0.4. A 0.2 wide grabber centred at ±0.45 covers
            // 0.35 to 0.55 on its side, sticking out 0.15. Sharing the player's root, it gets no
            // contacts with the player's own box.
            GameObject grabber = New(isLeft ? "GrabLeft" : "GrabRight", isLeft ? -0.45f : 0.45f, 0, player);
            Box(grabber, 0.2f, 0.8f, true);
            WallGrabber script = grabber.AddComponent<WallGrabber>();
            Set(script, "player", controller);
            Set(script, "isLeft", isLeft);
            Set(script, "_animator", animator);
        }
        // Relative to the player's centre this spans y -0.9 to -0.4: it overlaps the bottom 0.1 of
        // the player's box and reaches 0.4 below the feet. Box returns the collider, whose
        // gameObject is the new child.
        Box(New("JumpHitBox", 0, -0.65f, player), 0.6f, 0.5f, true).gameObject.AddComponent<JumpHitBox>();
        GameObject hp = New("HP", -9, 8);
        for (int i = 1; i <= 3; i++)
            New("HP" + i, i, 0, hp).AddComponent<Image>();
        Set(controller, "_rigidbody2D", body);
        Set(controller, "_maxHP", 3);
        Set(controller, "_jumpSpeed", 350f);
        Set(controller, "attackPosR", New("AttackRight", 0.9f, 0, player).transform);
        Set(controller, "attackPosL", New("AttackLeft", -0.9f, 0, player).transform);
        Set(controller, "attackSlash", slash);
        Set(controller, "_hpList", hp);
        Set(controller, "_puce", puce);

        // Enemies get no rigidbody, so their boxes act like walls that push the player out. The
        // fish's box, centred at y 1.7 and one unit high, rests on the ledge top at 1.2.
        Enemy("Fish", 7, 1.7f, new AnimatorState("Patrol", typeof(StatePatrol)));
        Enemy("FloatingFish", 15, 4, new AnimatorState("Float", typeof(StateFloatPatrol)));
        Enemy("Trident", 22, 0.5f, new AnimatorState("Trident", typeof(TridentState)), false);

        GameObject droplet = New("droplet", 0, 0);
        Sprite(droplet);
        Box(droplet, 0.3f, 0.3f, true);
        droplet.AddComponent<Rigidbody2D>().gravityScale = 0;
        droplet.AddComponent<Droplet>();
        GameObject turtle = New("Turtle", 28, 0.5f);
        Sprite(turtle);
        Tortue tortue = turtle.AddComponent<Tortue>();
        tortue.mouth = New("Mouth", 0.6f, 0, turtle).transform;
        tortue.droplet = Engine.Prefab(droplet);

        GameObject door = New("Door", 45, 1);
        Sprite(door);
        Box(door, 1, 2, true);
        door.AddComponent<Door>().nextSceneName = "End";
    }

    /// <summary>
    /// Ground and walls, on the layer that the enemies look for.
    /// </summary>
    private static GameObject Solid(string name, float x, float y, float width, float height)
    {
        GameObject o = New(name, x, y);
        o.layer = LayerMask.NameToLayer("CheckGround");
        Sprite(o);
        // Solids have no rigidbody and are not triggers, so physics pushes every body out of them.
        Box(o, width, height);
        return o;
    }

    private static GameObject Enemy(string name, float x, float y, AnimatorState state, bool box = true)
    {
        GameObject o = New(name, x, y, null, "Baddy");
        Sprite(o);
        if (box)
            Box(o, 1, 1);
        o.AddComponent<Attackable>();
        o.AddComponent<Jumpable>();
        Animate(o, new[] { state });
        return o;
    }

    /// <summary>
    /// A blank placeholder sprite named after the object.
    /// </summary>
    private static void Sprite(GameObject o)
    {
        o.AddComponent<SpriteRenderer>().sprite = new Sprite(o.name);
    }

    private static Collider2D Box(GameObject o, float width, float height, bool trigger = false)
    {
        Collider2D box = o.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    private static Animator Animate(GameObject o, AnimatorState[] states, params (string, string, string, bool)[] transitions)
    {
        Animator animator = o.AddComponent<Animator>();
        animator.runtimeAnimatorController = new RuntimeAnimatorController { states = states, transitions = transitions };
        return animator;
    }

    private static GameObject Screen(string name, float y = 0, GameObject parent = null)
    {
        GameObject o = New(name, 0, y, parent);
        o.AddComponent<Image>();
        return o;
    }

    private static GameObject New(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        // The parent is set before localPosition, so x and y are relative to the parent; with no
        // parent they are world coordinates.
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// Sets a serialized field, private too, as the scene loader does.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        // GetField finds private fields only where the object's own type declares them; a name it
        // cannot find gives null, and the call then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
