// The Play0..Play4 scenes, as their scene files would hold them: two courses each (level roots with
// LevelInfo, SpawnPoint and LevelFinish/CamPos), the in-game views, the sea and the camera catcher.
using System.Globalization;
using UnityEngine;

public static partial class Scenes
{
    // Per map, per level: what lies along +z from the spawn point (x 0, floor top at y 0), "kind z".
    // Floor runs from z -1 to 1.5 past the finish; "gap A B" leaves it open; "lift Z" is a lift
    // (platform Z-1..Z+1) up to a floor 1.5 higher, which the rest of the course lies on.
    static readonly string[][] Courses =
    {
        new[] { "Coin 2;Coin 2.6;Checkpoint 4;AntiRecoil 6;Coin 8;Finish 10", "Coin 2;LaserBeam 4;Coin 6;Finish 8" },
        new[] { "ExtraJump 3;Coin 9;Finish 12", "Coin 1.5;Mine 3;Finish 8" },
        new[] { "DoorButtonTriggerer 2.5;FanForce 5;Finish 10", "TimeModifier 2;Rammer 5;Finish 9" },
        new[] { "Coin 2;lift 5;Coin 8;Finish 10", "Bouncer 2;ExtraSpeed 5;Finish 8" },
        new[] { "Coin 2;gap 4 5.2;Finish 9", "Checkpoint 2;Coin 3;Coin 4;Coin 5;Finish 7" },
    };

    static Mesh cube;

    static Material floorMaterial;

    static void BuildPlay(int map)
    {
        cube = Cube();
        floorMaterial = new Material { name = "Floor" };
        GamePlay play = new GameObject("GamePlay").AddComponent<GamePlay>();
        play.SpawnPoint = new Transform[Courses[map].Length];
        for (int i = 0; i < play.SpawnPoint.Length; i++)
            play.SpawnPoint[i] = Course("Level" + (i + 1), 40 * i, Courses[map][i]);
        Trigger("Ocean", null, 0, -6, 0, 400, 1, 400, "OceanCollider");
        Trigger("CamCollider", null, 0, -1.5f, 0, 400, 0.5f, 400, "CamCollider");
        UiAnimation();

        Transform p;
        GameView game = View<GameView>(true, out p);
        game.touch = Img("TouchArea", p, 0, 0, 1280, 720).gameObject.AddComponent<TouchWJ>();
        Btns(p, "btnPause btnJump", 560, 300);
        View<GameInfoView>(true, out p);
        foreach (string n in "txtTime txtDis txtScore txtPassScore txtCurrentSpeed txtCurrentGear txtHighSpeed".Split(' '))
            Txt(n, p, "0", -500, 300);
        foreach (string n in "imgTimeBg imgTime imgHighSpeed".Split(' '))
            Img(n, p, -500, 300);
        Test readout = p.gameObject.AddComponent<Test>();
        readout.x = Txt("accelX", p, "", 500, -200);
        readout.y = Txt("accelY", p, "", 500, -250);
        readout.z = Txt("accelZ", p, "", 500, -300);
        PauseView pause = View<PauseView>(false, out p);
        Btns(p, "btnResume btnRestart btnMenu btnSound btnTG btnLevel btnRank btnGetFreeCoins");
        pause.load = LoadPanel(p);
        OverView over = View<OverView>(false, out p);
        Txt("txtTitle", p, "", 0, 320);
        Btns(p, "btnNext btnRestart btnMenu btnRank btnLevel btnTG btnRate btnShare");
        over.load = LoadPanel(p);
        View<TipView>(false, out p);
        Txt("txtMessage", p, "");
    }

    // One level: its root at x, the spawn point, the floor tiles and the course's things.
    static Transform Course(string name, float x, string spec)
    {
        Transform root = Obj(name, null, x).transform;
        root.gameObject.AddComponent<LevelInfo>();
        Obj("SpawnPoint", root);
        Transform floor = Obj("Floor", root).transform;
        floor.gameObject.AddComponent<CombineChildren>();
        float from = -1, y = 0;
        foreach (string item in spec.Split(';'))
        {
            string[] a = item.Split(' ');
            string kind = a[0];
            float z = float.Parse(a[1], CultureInfo.InvariantCulture);
            switch (kind)
            {
                case "gap":
                    Tiles(floor, from, z, y);
                    from = float.Parse(a[2], CultureInfo.InvariantCulture);
                    break;
                case "lift":
                    Tiles(floor, from, z - 1, y);
                    Lift(root, y, z);
                    y += 1.5f;
                    from = z + 1;
                    break;
                case "Finish":
                    Tiles(floor, from, z + 1.5f, y);
                    GameObject finish = Trigger("LevelFinish", root, 0, y + 0.5f, z, 2, 1, 1, "Finish");
                    Obj("CamPos", finish.transform, 1.2f, 0.8f, 2);
                    break;
                case "Coin":
                    Trigger(kind, root, 0, y + 0.15f, z, 0.3f, 0.3f, 0.3f, "Coin");
                    break;
                case "Checkpoint":
                    Checkpoint c = Trigger(kind, root, 0, y + 0.5f, z, 2, 1, 0.2f, kind).AddComponent<Checkpoint>();
                    c.newCamX = 0;
                    c.newCamY = 35;
                    break;
                case "Mine":
                    Trigger(kind, root, 0, y + 0.15f, z, 0.6f, 0.3f, 0.3f, "Obstacle");
                    break;
                case "LaserBeam":
                    GameObject laser = Trigger(kind, root, 0, y + 0.07f, z, 2, 0.1f, 0.1f, "Obstacle");
                    laser.AddComponent<LineRenderer>();
                    laser.AddComponent<LaserBeam>().height = 0.05f;
                    break;
                case "FanForce":
                    // Turned to face back along the course, so its push (-forward) sends the marble on.
                    Trigger(kind, root, 0, y + 0.5f, z, 2, 1, 0.5f, "Obstacle").transform.localRotation = Quaternion.Euler(0, 180, 0);
                    break;
                case "DoorButtonTriggerer":
                    GameObject door = Obj("Door", root, 0, y + 0.5f, z + 1);
                    door.AddComponent<MeshRenderer>().material = new Material { name = "Door" };
                    DoorButton button = Trigger(kind, root, 0, y + 0.1f, z, 1, 0.2f, 0.5f, "Obstacle").AddComponent<DoorButton>();
                    button.parent = door;
                    button.doorLeft = Obj("doorLeft", door.transform, -0.5f);
                    button.doorRight = Obj("doorRight", door.transform, 0.5f);
                    button.doorLeft.AddComponent<Animation>();
                    button.doorRight.AddComponent<Animation>();
                    button.openTexture = Resources.Load<Texture2D>("doorOpen");
                    button.closeTexture = Resources.Load<Texture2D>("doorClose");
                    break;
                case "Rammer":
                    // Goes up and down (its up) by 1; its two halves reach below the floor so the
                    // marble always meets one.
                    Rammer rammer = Obj(kind, root, 0, y, z).AddComponent<Rammer>();
                    rammer.colliderBack = Solid("ColliderBack", rammer.transform, 0, 0, -0.25f, 2, 2, 0.5f);
                    rammer.colliderFront = Solid("ColliderFront", rammer.transform, 0, 0, 0.25f, 2, 2, 0.5f);
                    rammer.colliderBack.tag = rammer.colliderFront.tag = "Obstacle";
                    break;
                default: // the power-ups: TimeModifier, ExtraSpeed, ExtraJump, AntiRecoil, Bouncer
                    Trigger(kind, root, 0, y + 0.2f, z, 0.4f, 0.4f, 0.4f, "PowerUp");
                    break;
            }
        }
        return root;
    }

    // A platform that rises by 1.5 once the marble is on it, stopped at the top by a pointer.
    static void Lift(Transform root, float y, float z)
    {
        LiftManager lift = Solid("Lift", root, 0, y, z, 2, 0.2f, 2).AddComponent<LiftManager>();
        lift.GetComponent<BoxCollider>().center = new Vector3(0, -0.1f, 0);
        lift.startingAxis = LiftManager.StartAxis.y;
        GameObject rider = Trigger("LiftTriggerer", lift.transform, 0, 0.2f, 0, 2, 0.4f, 2, "Untagged");
        rider.AddComponent<LiftTriggerer>().parent = lift;
        LiftPointer top = Trigger("PointerTop", root, 0, y + 1.55f, z, 1, 0.1f, 1, "Pointer").AddComponent<LiftPointer>();
        top.newAxis = LiftPointer.NewAxisX.y;
        top.newDir = LiftPointer.NewDirX.negative;
        LiftPointer bottom = Trigger("PointerBottom", root, 0, y - 0.25f, z, 1, 0.1f, 1, "Pointer").AddComponent<LiftPointer>();
        bottom.newAxis = LiftPointer.NewAxisX.y;
    }

    // Floor tiles of at most 2 m from z0 to z1, top at y, down to y -0.5, under the combining parent.
    static void Tiles(Transform floor, float z0, float z1, float y)
    {
        for (float z = z0; z < z1 - 0.01f; z += 2)
        {
            float len = System.Math.Min(2, z1 - z);
            GameObject tile = Solid("Tile", floor, 0, (y - 0.5f) / 2, z + len / 2, 1, 1, 1);
            tile.transform.localScale = new Vector3(2, y + 0.5f, len);
            tile.AddComponent<MeshFilter>().sharedMesh = cube;
            tile.AddComponent<MeshRenderer>().sharedMaterials = new[] { floorMaterial };
        }
    }

    static GameObject Solid(string name, Transform parent, float x, float y, float z, float w, float h, float d)
    {
        GameObject go = Obj(name, parent, x, y, z);
        go.AddComponent<BoxCollider>().size = new Vector3(w, h, d);
        return go;
    }

    static GameObject Trigger(string name, Transform parent, float x, float y, float z, float w, float h, float d, string tag)
    {
        GameObject go = Solid(name, parent, x, y, z, w, h, d);
        go.GetComponent<BoxCollider>().isTrigger = true;
        go.tag = tag;
        return go;
    }

    // A unit cube mesh centred on its origin.
    static Mesh Cube()
    {
        Mesh mesh = new Mesh();
        Vector3[] v = new Vector3[8];
        for (int i = 0; i < 8; i++)
            v[i] = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
        mesh.vertices = v;
        mesh.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
        return mesh;
    }
}
