// The host's part: what the engine's scene files and prefabs would hold, built in code. Registers
// Menu (0) and Play0..Play4 (1..5); this file holds the shared builders and the prefabs.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static GameObject playerPrefab, mapPrefab;

    static readonly FieldInfo viewObject = typeof(ViewMono).GetField("ViewObject", BindingFlags.NonPublic | BindingFlags.Instance);

    /// <summary>Builds the prefabs and registers the scenes (after Host.Reset).</summary>
    public static void Register()
    {
        BuildPlayerPrefab();
        BuildMapPrefab();
        Host.RegisterScene("Menu", 0, BuildMenu);
        for (int i = 0; i < 5; i++)
        {
            int map = i;
            Host.RegisterScene("Play" + i, i + 1, () => BuildPlay(map));
        }
    }

    // An object under parent (or a root) at a local position.
    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    // A UI object with a RectTransform of the given place and size.
    static RectTransform Ui(string name, Transform parent, float x = 0, float y = 0, float w = 160, float h = 60)
    {
        RectTransform rt = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        if (parent != null)
            rt.SetParent(parent, false);
        rt.localPosition = new Vector3(x, y, 0);
        rt.sizeDelta = new Vector2(w, h);
        return rt;
    }

    static Image Img(string name, Transform parent, float x = 0, float y = 0, float w = 100, float h = 100)
    {
        return Ui(name, parent, x, y, w, h).gameObject.AddComponent<Image>();
    }

    static Button Btn(string name, Transform parent, float x = 0, float y = 0)
    {
        return Img(name, parent, x, y, 160, 60).gameObject.AddComponent<Button>();
    }

    static Text Txt(string name, Transform parent, string text, float x = 0, float y = 0)
    {
        Text t = Ui(name, parent, x, y, 300, 40).gameObject.AddComponent<Text>();
        t.text = text;
        return t;
    }

    // Buttons named in a list, laid in a column.
    static void Btns(Transform parent, string names, float x = 0, float y = 250)
    {
        foreach (string n in names.Split(' '))
        {
            Btn(n, parent, x, y);
            y -= 70;
        }
    }

    // A view: its component on an always-active holder, its ViewObject a child panel.
    static T View<T>(bool shown, out Transform panel) where T : ViewMono
    {
        RectTransform holder = Ui(typeof(T).Name, null, 0, 0, 1280, 720);
        panel = Ui(typeof(T).Name + "Panel", holder, 0, 0, 1280, 720);
        panel.gameObject.SetActive(shown);
        T view = holder.gameObject.AddComponent<T>();
        viewObject.SetValue(view, panel.gameObject);
        return view;
    }

    // The hidden loading panel with its spinner.
    static GameObject LoadPanel(Transform parent)
    {
        RectTransform load = Ui("load", parent, 0, 0, 1280, 720);
        load.gameObject.SetActive(false);
        Loading l = load.gameObject.AddComponent<Loading>();
        l.ShanXing = Img("ShanXing", load, 0, 0, 80, 80).transform;
        l.speed = -6;
        return load.gameObject;
    }

    static void UiAnimation()
    {
        UIAnimation a = new GameObject("UIAnimation").AddComponent<UIAnimation>();
        a.anic = Curve(0, 0, 0.2f, 1, 0.8f, 1, 1, 0);
        a.tipTime = 1.5f;
    }

    // A curve through (time, value) pairs.
    static AnimationCurve Curve(params float[] tv)
    {
        Keyframe[] keys = new Keyframe[tv.Length / 2];
        for (int i = 0; i < keys.Length; i++)
            keys[i] = new Keyframe(tv[2 * i], tv[2 * i + 1]);
        return new AnimationCurve(keys);
    }

    static void BuildMapPrefab()
    {
        RectTransform map = Ui("Map", null, 0, 0, 200, 300);
        Host.Prefab(map.gameObject);
        map.gameObject.AddComponent<Image>();
        map.gameObject.AddComponent<Button>();
        map.gameObject.AddComponent<MapSelelct>().mapName = Txt("Name", map, "", 0, -120);
        mapPrefab = map.gameObject;
    }

    // The player: TimeManager and GUIManager on the root, the marble and its camera as children.
    static void BuildPlayerPrefab()
    {
        GameObject root = Host.Prefab(new GameObject("Player"));
        GUIManager gui = root.AddComponent<GUIManager>();
        root.AddComponent<TimeManager>().guiManager = gui;

        GameObject marble = Obj("Marble", root.transform, 0, 0.075f, 0);
        marble.tag = "Player";
        marble.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        marble.AddComponent<Rigidbody>().drag = 0.5f;
        SphereCollider sphere = marble.AddComponent<SphereCollider>();
        sphere.radius = 0.5f;
        sphere.material = new PhysicMaterial { bounciness = 0.9f, bounceCombine = PhysicMaterialCombine.Average };
        marble.AddComponent<MeshRenderer>().enabled = false;
        marble.AddComponent<AudioSource>();
        PlayerMarble pm = marble.AddComponent<PlayerMarble>();
        pm.collideDetect = marble.AddComponent<CollideDetect>();
        pm.shadowProjector = Obj("Shadow", marble.transform, 0, 50, 0).AddComponent<Projector>();
        pm.shadowProjector.fieldOfView = 0.1f;

        GameObject cam = Obj("Camera", root.transform, 0, 0.6f, -1.1f);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        pm.cameraManager = cam.AddComponent<CameraManager>();
        pm.mainCamera = cam;
        pm.timeManager = root.GetComponent<TimeManager>();
        pm.guiManager = gui;
        pm.laserParticle = Host.Prefab(new GameObject("LaserParticle"));
        pm.mineParticle = Host.Prefab(new GameObject("MineParticle"));
        pm.rayHiLayer = ~0;
        playerPrefab = root;
    }
}
