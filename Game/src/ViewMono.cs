/*
 * Base class for UI panels. Awake scans every child of ViewObject, inactive ones included, and
 * stores Buttons, Texts and Images whose names start with "btn", "txt" or "img" in dictionaries
 * keyed by name. Each stored button's click calls HandButton with that button's GameObject.
 * Subclasses call the base HandButton first, which drops presses when OnSendMessage has no
 * listener, then send ViewEvents through it; ShowPanel and HidePanel toggle ViewObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ViewMono : MonoBehaviour {

    /// <summary>
    /// Same shape as the presenters' Execute(ViewEvent, object); the payload defaults to null when
    /// a button sends no extra data.
    /// </summary>
    public delegate void ViewDelegate(ViewEvent ve, object o = null);
    public ViewDelegate OnSendMessage;


    public const string BTN = "btn";
    public const string IMG = "img";
    public const string TXT = "txt";
    [SerializeField]
    protected GameObject ViewObject;
    protected Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();
    protected Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
    protected Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();

    /// <summary>
    /// Subclasses that override Awake call base.Awake first so the dictionaries are filled before
    /// they use them.
    /// </summary>
    protected virtual void Awake()
    {
        InitButton();
        InitText();
        InitImg();
        InitPanel();
    }

    protected virtual void InitPanel()
    {

    }

    protected virtual void InitButton()
    {
        Button[] Buttons = ViewObject.transform.GetComponentsInChildren<Button>(true);
        foreach (Button b in Buttons)
        {
            if (b.name.StartsWith(BTN))
            {
                // A duplicate name is logged, then Add throws ArgumentException on the same key,
                // which ends Awake before InitText, InitImg and InitPanel run.
                if (ButtonDict.ContainsKey(b.name))
                {
                    Debug.LogError(" Button has key");
                }
                // Each listener captures its own button, so a click reports that button's
                // GameObject.
                Button tmp = b;
                b.onClick.AddListener(delegate () {
                    this.HandButton(tmp.gameObject);
                });
                ButtonDict.Add(b.name, tmp);
            }
        }
    }
    protected virtual Button GetButton(string key)
    {
        // Returns null for an unknown key instead of throwing like the indexer.
        if (ButtonDict.ContainsKey(key))
        {
            var b = ButtonDict[key];
            return b;
        }
        return null;
    }

    protected virtual void InitText()
    {
        Text[] Texts = ViewObject.transform.GetComponentsInChildren<Text>(true);
        foreach (Text t in Texts)
        {
            if (t.name.StartsWith(TXT))
            {
                if (TextDict.ContainsKey(t.name))
                {
                    Debug.LogError(" TextDict has key:" + t.name);
                }
                TextDict.Add(t.name, t);
            }
        }
    }
    protected virtual void InitImg()
    {
        Image[] Imgs = ViewObject.transform.GetComponentsInChildren<Image>(true);
        foreach (Image i in Imgs)
        {
            if (i.name.StartsWith(IMG))
            {
                if (ImgDict.ContainsKey(i.name))
                {
                    Debug.LogError(" ImgDict has key");
                }
                ImgDict.Add(i.name, i);
            }
        }
    }

    /// <summary>
    /// 玩家点击Button事件处理
    /// </summary>
    /// <param name="btn"> button对象</param>
    protected virtual bool HandButton(GameObject btn)
    {
        // Returning true means the press is finished, so subclasses stop before invoking a null
        // delegate; false lets the subclass's switch run.
        if (OnSendMessage == null)
        {
            return true;
        }
        return false;
    }

    protected virtual void SetButtonInteractable(string key, bool flag)
    {
        // Unknown keys are ignored without error in these setters.
        if (ButtonDict.ContainsKey(key))
        {
            Button b = ButtonDict[key];
            b.interactable = flag;
        }
    }
    protected virtual void SetButtonActive(string key, bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            Button b = ButtonDict[key];
            b.gameObject.SetActive(flag);
        }
    }

    protected virtual void SetImageState(string key, bool flag)
    {
        if (ImgDict.ContainsKey(key))
        {
            Image i = ImgDict[key];
            i.gameObject.SetActive(flag);
        }
    }

    public virtual void ShowPanel()
    {
        // Activation changes only when the current state differs.
        if (!ViewObject.activeSelf)
        {
            ViewObject.SetActive(true);
        }
    }

    public virtual void HidePanel()
    {
        if (ViewObject.activeSelf)
        {
            ViewObject.SetActive(false);
        }
    }
}
