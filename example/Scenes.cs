/*
 * Builds the menu and the level from code for the stub engine. Register stores Menu and Level in
 * Engine.levels, and when LoadLevel has set a pending name, the next Engine.Frame clears the scene
 * and calls the matching builder before any Start runs. Every builder goes through Make, whose new
 * GameObject joins Engine.objects at once. Templates for things made later, the three zombies, the
 * missile and the power-ups, are built the same way and then taken out with Engine.Remove. Frames,
 * triggers and Render then skip them, while the fields set here still reference them.
 */
using UnityEngine;

/// <summary>
/// Builds the menu and the level in code, as the editor's scenes would, with blank placeholder sprites.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Created once for the class and shared as spriteDisable by every zombie and power-up icon; a
    /// Sprite is not a GameObject, so it never joins the scene.
    /// </summary>
    static Sprite grey = new Sprite("grey");

    public static void Register()
    {
        // Assigning through the indexer replaces existing entries, so Program.Load calling
        // Register before each load does not throw on the second load.
        Engine.levels["menu"] = Menu;
        Engine.levels["level"] = Level;
    }

    static void Menu()
    {
        MainCamera();
        GameObject play = Make("Play", 0, 0, "play");
        Box(play, 2, 1);
        play.AddComponent<HudPlay>().scene = "level";
        MoveTow title = Make("Title", 0, 8, "title").AddComponent<MoveTow>();
        // TitleSpot has neither sprite nor collider, so Render and the mouse ignore it; only its
        // transform at (0, 3) is used, below the title at (0, 8).
        title.target = Make("TitleSpot", 0, 3, null).transform;
        title.speed = 2;
    }

    static void Level()
    {
        MainCamera();
        Make("GameManager", 0, 0, null).AddComponent<GameManager>();
        ZombieManager manager = Make("ZombieManager", 0, 0, null).AddComponent<ZombieManager>();
        manager.defaultCoolDownZumbiKind0 = 1;
        manager.defaultCoolDownZumbiKind1 = 1;
        manager.defaultCoolDownZumbiKind2 = 1;
        manager.countZombie0 = 3;
        manager.countZombie1 = 2;
        manager.countZombie2 = 1;
        // Icon takes kind, speed and resistance, so kind 1 gets speed 2 and resistenciaTiro 0.5.
        // The icon of kind k sits at x = -6 + 2k, which gives -6, -4 and -2 at y -6, above the
        // count texts made below at the same x and y -7.
        manager.Zombie0 = Icon(0, 2, 1);
        manager.Zombie1 = Icon(1, 2, 0.5f);
        manager.Zombie2 = Icon(2, 1, 0.25f);
        manager.GUIcountZombie1 = Make("count0", -6, -7, null).AddComponent<GUIText>();
        manager.GUIcountZombie1.gameObject.AddComponent<GUICountZombie>();
        manager.GUIcountZombie2 = Make("count1", -4, -7, null).AddComponent<GUIText>();
        manager.GUIcountZombie3 = Make("count2", -2, -7, null).AddComponent<GUIText>();
        GameObject start = Make("start", -6, 0, "start");
        start.tag = "posInicial";
        Box(start, 1, 1);

        // After the tag come direct, then the centre's cx and cy, then the sides right, up, down
        // and left in that order. Crossing blocks only its right, cornerUp its up and left,
        // deadEnd all but left, and cornerDown its down and left.
        Way("crossing", -1.5f, 0, "doubleWay", Direction.RIGHT, 0, 0, true, false, false, false);
        Way("cornerUp", 0, 2.5f, "uniqueWay", Direction.UP, 0, 4, false, true, false, true);
        Way("deadEnd", 6.5f, 4, "uniqueWay", Direction.RIGHT, 8, 4, true, true, true, false);
        Way("cornerDown", 0, -2.5f, "uniqueWay", Direction.DOWN, 0, -4, false, false, true, true);
        float[,] tiles = { { -4, 0 }, { 0, 2 }, { 0, -2 }, { 4, 4 }, { 4, -4 } };
        for (int i = 0; i < tiles.GetLength(0); i++)
        {
            Box(Make("way", tiles[i, 0], tiles[i, 1], "way"), 1, 1).gameObject.tag = "way";
        }
        PowerUp("speedIcon", 2, "speed", 1);
        PowerUp("lifeIcon", 4, "heal", 0);
        PowerUp("speedIcon", 6, "speed", 1);

        Canhao turret = Make("turret", 10, 4, "turret").AddComponent<Canhao>();
        turret.cooldown = 0.5f;
        turret.dano = 0.5f;
        turret.podeMiraL = turret.podeMiraR = turret.podeMiraS = turret.podeMiraN = true;
        GameObject missile = Make("missile", 0, 0, "missile");
        Box(missile, 0.5f, 0.5f);
        missile.AddComponent<Missil>().velocidade = 8;
        // Taken out before any frame runs, so this missile object itself never receives Start,
        // Update or trigger messages; the turret keeps only its transform.
        Engine.Remove(missile);
        turret.missil = missile.transform;
        // Targets are children of the turret, so x and y are offsets: alvoL lands at (5, 4) in the
        // world, and alvoN at (10, 8).
        turret.alvoL = Target(turret, "alvoL", -5, 0, 180);
        turret.alvoR = Target(turret, "alvoR", 4, 0, 0);
        turret.alvoN = Target(turret, "alvoN", 0, 4, 90);
        turret.alvoS = Target(turret, "alvoS", 0, -4, 270);
        Make("cooldown", 0, 1, "cooldown", turret.gameObject).AddComponent<BarraCoolDown>();
    }

    /// <summary>
    /// Each level needs its own camera because loading clears the scene, and the stub's
    /// Camera.main, used by Mouse and Render, finds the first active object with a Camera.
    /// </summary>
    static void MainCamera()
    {
        GameObject camera = Make("Main Camera", 0, 0, null);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
    }

    /// <summary>
    /// An object at x, y, under parent when one is given; with a sprite when it is named.
    /// </summary>
    static GameObject Make(string name, float x, float y, string sprite, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // The parent is set before localPosition, so x and y are offsets from the parent: the life
        // bar at (0, 0.8) sits 0.8 above its zombie wherever the zombie is.
        go.transform.parent = parent == null ? null : parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        if (sprite != null)
        {
            go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        }
        return go;
    }

    static Collider2D Box(GameObject go, float width, float height)
    {
        Collider2D box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    static GameObject Icon(int kind, float speed, float resistance)
    {
        GameObject icon = Make("icon" + kind, -6 + 2 * kind, -6, "icon" + kind);
        Box(icon, 1, 1);
        ChooseZombie choose = icon.AddComponent<ChooseZombie>();
        choose.kind = kind;
        choose.distanciaMinima = 1;
        choose.spriteDisable = grey;

        GameObject zombie = Make("zombie" + kind, 0, 0, "zombie" + kind);
        zombie.tag = "Zombie";
        zombie.layer = LayerMask.NameToLayer("zombie");
        Box(zombie, 1, 1);
        zombie.AddComponent<Animator>();
        ZombiesBehaviour behaviour = zombie.AddComponent<ZombiesBehaviour>();
        behaviour.kind = kind;
        behaviour.speed = speed;
        BarraLife life = Make("life", 0, 0.8f, "life", zombie).AddComponent<BarraLife>();
        life.resistenciaTiro = resistance;
        behaviour.btU = Button(zombie, "btU", 0, 1.5f, Direction.UP);
        behaviour.btD = Button(zombie, "btD", 0, -1.5f, Direction.DOWN);
        behaviour.btR = Button(zombie, "btR", 1.5f, 0, Direction.RIGHT);
        behaviour.btL = Button(zombie, "btL", -1.5f, 0, Direction.LEFT);
        // Engine.Remove recurses into children, so the life bar and the four direction buttons
        // leave the scene with the zombie.
        Engine.Remove(zombie);
        choose.zombie = zombie.transform;
        return icon;
    }

    static GameObject Button(GameObject zombie, string name, float x, float y, int direction)
    {
        GameObject button = Make(name, x, y, name, zombie);
        Box(button, 1, 1);
        btDirection_script script = button.AddComponent<btDirection_script>();
        script.direction = direction;
        script.spriteRender = button.GetComponent<SpriteRenderer>();
        return button;
    }

    /// <summary>
    /// A way whose centre is at cx, cy; true blocks that side.
    /// </summary>
    static void Way(string name, float x, float y, string tag, int direct, float cx, float cy, bool right, bool up, bool down, bool left)
    {
        Way way = Box(Make(name, x, y, null), 1, 1).gameObject.AddComponent<Way>();
        way.gameObject.tag = tag;
        way.direct = direct;
        way.center = Make(name + "Center", cx, cy, null).transform;
        way.right = right;
        way.up = up;
        way.down = down;
        way.left = left;
    }

    static void PowerUp(string name, float x, string prefab, int kind)
    {
        GameObject bain = Make(prefab, 0, 0, prefab);
        bain.tag = "powerup";
        Box(bain, 0.5f, 0.5f);
        bain.AddComponent<PowerUP>().kind = kind;
        Engine.Remove(bain);
        GameObject icon = Make(name, x, -6, name);
        Box(icon, 1, 1);
        DragPowerUp drag = icon.AddComponent<DragPowerUp>();
        drag.distanciaMinima = 1;
        drag.defaultCoolDownZumbi = 0.5f;
        drag.spriteDisable = grey;
        drag.bain = bain.transform;
    }

    static Transform Target(Canhao turret, string name, float x, float y, float angle)
    {
        Transform target = Make(name, x, y, null, turret.gameObject).transform;
        // Only z is nonzero, so this is a turn of angle degrees in the screen plane, for example
        // 180 for the left target.
        target.eulerAngles = new Vector3(0, 0, angle);
        return target;
    }
}
