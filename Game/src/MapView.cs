/*
 * Builds and drives the map and level selection screen. Awake attaches a MapViewPresenter, and
 * button presses become ViewEvents sent through OnSendMessage; level buttons carry an absolute
 * level number worked out from the current page of twelve. InitMaps lays map tiles side by side in
 * a container once, and each tile's click reports its index. The presenter calls back into
 * UpdateBtnLevel, UpdateTextLevel, ShowImgLevel, ShowImgMap and SetMapBgPos to show the chosen map
 * and level.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MapView : ViewMono {
    public const string btnMap0 = "btnMap0";
    public const string btnMap1 = "btnMap1";
    public const string btnMap2 = "btnMap2";
    public const string btnMap3 = "btnMap3";
    public const string btnPlay = "btnPlay";
    public const string btnNext = "btnNext";
    public const string btnBack = "btnBack";

    public const string btnLocked0 = "btnLocked0";
    public const string btnLocked1 = "btnLocked1";
    public const string btnGetFreeCoins = "btnGetFreeCoins";


    public GameObject load;
    public RectTransform MapContainer;
    public GameObject MapPrefab;
    /// <summary>
    /// Tiles are stored in creation order, so index i matches the id passed to Init and the index
    /// SetMapBgPos looks up.
    /// </summary>
    private List<GameObject> mapsList = new List<GameObject>();
    public Sprite[] mapSprites;
    /// <summary>
    /// Guards InitMaps so tiles are created only on the first call, even though the presenter calls
    /// it on every ShowPanel.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// Zero-based page of twelve levels: page 0 shows levels 1 to 12 and page 1 shows 13 to 24. The
    /// presenter sets it from the map's MaxLevel, and the previous and next buttons change it.
    /// </summary>
    [HideInInspector]
    public int levelPage = 0;
    public Text[] textLevels;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<MapViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        // When no listener is attached, the base returns true and the press is dropped.
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnPreLevel":
                levelPage--;
                // Stepping below zero is clamped back to page 0.
                if (levelPage <= 0)
                    levelPage = 0;
                // levelPage is changed before the event is sent because the presenter's
                // UpdateBtnLevel reads it to decide which buttons are enabled.
                UpdateTextLevel();
                OnSendMessage(ViewEvent.Pre);
                break;
            case "btnNextLevel":
                levelPage++;
                UpdateTextLevel();
                OnSendMessage(ViewEvent.Nxt);
                break;

            case btnPlay:
                OnSendMessage(ViewEvent.LoadScene);
                break;
            case btnNext:
                OnSendMessage(ViewEvent.Next);
                break;
            case btnBack:
                OnSendMessage(ViewEvent.Back);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share);
                break;

            case btnLocked0:
                // The payload is the map index to unlock; only indices 0 and 1 have lock buttons
                // here.
                OnSendMessage(ViewEvent.Locked, 0);
                break;
            case btnLocked1:
                OnSendMessage(ViewEvent.Locked, 1);
                break;
            case "btnLevel1":
                // Each level button sends its absolute level: on page 2, btnLevel5 sends 2*12+5 =
                // 29.
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 1);
                break;
            case "btnLevel2":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 2);
                break;
            case "btnLevel3":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 3);
                break;
            case "btnLevel4":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 4);
                break;
            case "btnLevel5":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 5);
                break;
            case "btnLevel6":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 6);
                break;
            case "btnLevel7":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 7);
                break;
            case "btnLevel8":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 8);
                break;
            case "btnLevel9":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 9);
                break;
            case "btnLevel10":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 10);
                break;
            case "btnLevel11":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 11);
                break;
            case "btnLevel12":
                OnSendMessage(ViewEvent.SelectedLevel, levelPage * 12 + 12);
                break;
            case btnGetFreeCoins:
                // freeType is set before the event, so it is already in place when the presenter
                // handles FreeCoins.
                GameMgr.Instance.freeType = Free.FreeCoins;
                OnSendMessage(ViewEvent.FreeCoins);
                break;
           
        }
        // Returns true whether or not the name matched a case.
        return true;
    }

    public void SetMapBgPos(int i)
    {
        // Moves the highlight image to tile i's world position; i must index mapsList, so InitMaps
        // must have run first.
        ImgDict["imgMapbg"].rectTransform.position = mapsList[i].transform.position;
    }

    public void UpdateImgLocked(int id, bool b)
    {
        // The key is "btnLocked" plus id; the presenter passes the map's Locked flag, so the lock
        // button stays visible while the map is locked.
        ButtonDict["btnLocked" + id].gameObject.SetActive(b);
    }

    public void ShowImgLevel(int mapId)
    {
        ImgDict["imgSelectedLevel"].gameObject.SetActive(true);
        ImgDict["imgSelectedMap"].gameObject.SetActive(false);
        // mapId indexes mapSprites, the same array InitMaps used for the tiles.
        ImgDict["imgCurrentMap"].sprite = mapSprites[mapId];
    }
    public void ShowImgMap()
    {
        ImgDict["imgSelectedMap"].gameObject.SetActive(true);
        ImgDict["imgSelectedLevel"].gameObject.SetActive(false);
    }

    public void InitMaps(int num)
    {
        if (isInit) return;
        // The step between tiles is the prefab width plus 10 units, and the container is widened
        // to num * w to fit them all.
        float w = MapPrefab.GetComponent<RectTransform>().sizeDelta.x + 10;
        MapContainer.sizeDelta = new Vector2(num * w, MapContainer.sizeDelta.y);
        for (int i=0; i< num; i++)
        {
            GameObject go = Instantiate(MapPrefab);
            go.transform.SetParent(MapContainer, true);
            go.transform.localScale = Vector3.one;
            // Centres tile i at i*w + 5 + half its width; with a width of 200, w is 210, so tile 1
            // sits at 210 + 5 + 100 = 315.
            go.transform.localPosition = new Vector3(i * w + 5 + go.GetComponent<RectTransform>().sizeDelta.x / 2, 0f, 0f);
            MapSelelct ms = go.GetComponent<MapSelelct>();
            ms.Init(i, mapSprites[i]);
            // Tile clicks go through MapClick into a SelectedMap event carrying the tile index.
            ms.Click += MapClick;
            mapsList.Add(go);
        }
        isInit = true;
    }
    public void MapClick(int mapId)
    {
        OnSendMessage(ViewEvent.SelectedMap, mapId);
    }

  

    public void UpdateTextLevel()
    {
        // Label i (counting from 1) shows i + levelPage*12, so on page 1 the first label reads 13.
        for (int i = 1; i < textLevels.Length + 1; i++)
        {
            textLevels[i - 1].text = (i + levelPage * 12).ToString();
        }
    }

    public void UpdateBtnLevel(int currentlevel, int maxLevel)
    {
        // Buttons 1 to 12 are enabled and green when their absolute level is at most maxLevel;
        // otherwise they are disabled and tinted with their own disabled colour.
        for (int i = 1; i < 13; i++)
        {
            if (maxLevel >= i + levelPage * 12)
            {
                ButtonDict["btnLevel" + i].interactable = true;
                ButtonDict["btnLevel" + i].image.color = Color.green;
            }
            else
            {
                ButtonDict["btnLevel" + i].interactable = false;
                ButtonDict["btnLevel" + i].image.color = ButtonDict["btnLevel" + i].colors.disabledColor;
            }
        }
        // The current level is marked red only when it falls on the shown page. Modulo 12 maps it
        // to a button, with 0 meaning the twelfth: level 24 gives j = 0, so btnLevel12 is used.
        if (currentlevel > (levelPage * 12) && currentlevel <= (levelPage + 1) * 12)
        {
            int j = currentlevel % 12;
            if (j == 0)
                j = 12;
            ButtonDict["btnLevel" + j].image.color = Color.red;
            ButtonDict["btnLevel" + j].interactable = true;
        }

    }

    /// <summary>
    /// True while the level-selection image is active, that is after ShowImgLevel and before
    /// ShowImgMap; the presenter uses it to decide what Back does.
    /// </summary>
    public bool ImgSelect
    {
        get {
            return ImgDict["imgSelectedLevel"].gameObject.activeSelf;
        }
    }
  
}
