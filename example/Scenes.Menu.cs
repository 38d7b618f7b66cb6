// The Menu scene (index 0), as its scene file would hold it: the persistent object, the views
// (menu, map screen, settings, share/exit, tip), the bonus wheel panel and the coin icon.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Scene 0's builder, run through Register's RegisterScene call. SoundManager is added after
    /// GameContext because its Awake reads SetManager.Instance at once.
    /// </summary>
    static void BuildMenu()
    {
        GameObject context = new GameObject("GameContext");
        context.AddComponent<GameContext>().PlayerPrefab = playerPrefab;
        context.AddComponent<LoadLevelUnDestroy>();
        context.AddComponent<SoundManager>();
        UiAnimation();

        Transform p;
        // p is reused as the out panel by every later View call, so the menu panel is kept in
        // menuPanel for the btnBonus button added at the end.
        View<MenuView>(true, out p);
        // Btns stacks from y 250 in steps of 70, so btnPlay is at 250 and the seventh, btnGame1,
        // is at -170.
        Btns(p, "btnPlay btnSet btnMore btnRate btnShare btnExit btnGame1");
        Transform menuPanel = p;

        MapView map = View<MapView>(false, out p);
        Btns(p, "btnBack btnShare btnGetFreeCoins", 540, 300);
        // The curve runs through (0,0), (0.5,1) and (1,0): it rises to 1 halfway and falls back.
        Img("imgCoin", p, 420, 160, 40, 40).gameObject.AddComponent<CoinsJump>().ac = Curve(0, 0, 0.5f, 1, 1, 0);
        Transform maps = Img("imgSelectedMap", p, 0, 0, 1280, 600).transform;
        map.MapContainer = Ui("MapContainer", maps, -520, 0, 0, 320);
        Img("imgMapbg", map.MapContainer, 0, 0, 220, 320);
        Btns(maps, "btnNext btnLocked0 btnLocked1", 500, -100);
        Transform levels = Img("imgSelectedLevel", p, 0, 0, 1280, 600).transform;
        // The map list starts shown and the level grid hidden.
        levels.gameObject.SetActive(false);
        Img("imgCurrentMap", levels, -450, 0, 300, 400);
        map.textLevels = new Text[12];
        for (int i = 0; i < 12; i++)
        {
            // Four columns 130 apart from x -150 and three rows 120 apart from y 200; for i = 5,
            // btnLevel6 sits at (-20, 80).
            Button level = Btn("btnLevel" + (i + 1), levels, -150 + 130 * (i % 4), 200 - 120 * (i / 4));
            // textLevels is zero-based, while the label shows the level number i + 1.
            map.textLevels[i] = Txt("Text", level.transform, (i + 1).ToString());
        }
        Btns(levels, "btnPreLevel btnNextLevel btnPlay", 450, 100);
        map.load = LoadPanel(p);
        map.MapPrefab = mapPrefab;
        map.mapSprites = new Sprite[5];
        for (int i = 0; i < 5; i++)
            map.mapSprites[i] = Resources.Load<Sprite>("map" + i);

        SetView set = View<SetView>(false, out p);
        Btns(p, "btnSound btnAccept");
        Txt("txtSound", p, "on", 150, 250);
        Img("imgSound", p, 250, 250, 40, 40);
        // Session's "slide musicSlider V" command finds this slider by its object name.
        set.musicSlider = Ui("musicSlider", p, 0, 100, 400, 40).gameObject.AddComponent<Slider>();

        View<ShareView>(false, out p);
        Txt("txtTitle", p, "", 0, 300);
        Btns(p, "btnLeft btnRight btnClose btnYes btnNo");

        View<TipView>(false, out p);
        Txt("txtMessage", p, "");

        // The bonus wheel: seven prizes in a row that slide under the check mark.
        RectTransform panel = Ui("BonusPanel", null, 0, 0, 1280, 720);
        panel.gameObject.SetActive(false);
        Bonus bonus = panel.gameObject.AddComponent<Bonus>();
        bonus.imgBonus = new Image[7];
        for (int i = 0; i < 7; i++)
            bonus.imgBonus[i] = Img("imgBonus" + i, panel, -400 + 160 * i, 0, 160, 160);
        bonus.check = Img("check", panel, 0, 0, 170, 170);
        bonus.btnBack = Btn("btnBonusBack", panel, -500, -300);
        bonus.btnBack.onClick.AddListener(bonus.BackBonusGame);
        bonus.btnBonusStart = Btn("btnBonusStart", panel, 0, -300);
        bonus.btnBonusStart.onClick.AddListener(bonus.StartBonusGame);
        // The ac curve goes from 2 to 1 over one time unit. The ac2 curve goes from 0.5 up to 1 at
        // the half and back to 0.5.
        bonus.ac = Curve(0, 2, 1, 1);
        bonus.ac2 = Curve(0, 0.5f, 0.5f, 1, 1, 0.5f);
        // The lambda captures panel, so the menu's btnBonus only activates the wheel panel.
        Btn("btnBonus", menuPanel, 400, -250).onClick.AddListener(() => panel.gameObject.SetActive(true));
    }
}
