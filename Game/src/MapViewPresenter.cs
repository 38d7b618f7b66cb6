/*
 * Handles the map screen's events. It chooses and buys maps through MapManager and PlayerManager,
 * records the selected level, switches between the map view and the level view, and loads the play
 * scene. Every event except Share falls through to one click sound after the switch; Share plays
 * its own sound and returns early. ShowPanel builds the map tiles and opens the level list on the
 * page that holds the current map's highest level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class MapViewPresenter : ViewPresenterMono<MapViewPresenter, MapView> {
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            
            case ViewEvent.Next:
                // Next moves from the map view to the level view for the map already stored as
                // currentMap.
                ViewComponent.ShowImgLevel(MapManager.Instance.currentMap.Id);
                ViewComponent.UpdateBtnLevel(MapManager.Instance.currentMap.CurrentLevel,MapManager.Instance.currentMap.MaxLevel);
                break;
            case ViewEvent.LoadScene:
                GameManager.LoadGame();
                // Load waits 0.2 s, shows the loading object, waits 1 s more, then loads the scene
                // named "Play" plus the current map id, for example "Play2".
                StartCoroutine(Load());
                break;
            case ViewEvent.Nxt:
                ViewComponent.UpdateBtnLevel(MapManager.Instance.currentMap.CurrentLevel, MapManager.Instance.currentMap.MaxLevel);
                break;
            case ViewEvent.Pre:
                ViewComponent.UpdateBtnLevel(MapManager.Instance.currentMap.CurrentLevel, MapManager.Instance.currentMap.MaxLevel);
                break;
            case ViewEvent.Back:
                // Back leaves the level view first; only from the map view does it close the panel
                // and open the menu.
                if (ViewComponent.ImgSelect)
                {
                    ShowImgMap();
                }
                else
                {
                    HidePanel();
                    MenuViewPresenter.Instance.ShowPanel();
                }    
                break;

            case ViewEvent.SelectedMap:
                int mapId = (int)o;
                SelectedMap(mapId);
                break;
            case ViewEvent.SelectedLevel:
                int level = (int)o;
                // Stores the clicked level as current and repaints the buttons so that level turns
                // red.
                MapManager.Instance.currentMap.CurrentLevel = level;
                ViewComponent.UpdateBtnLevel(MapManager.Instance.currentMap.CurrentLevel, MapManager.Instance.currentMap.MaxLevel);
                break;

            case ViewEvent.Locked:
                int index = (int)o;
                UnLockedMap(index);
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                SoundManager.Instance.PlayAudio("click");
                return;
        }
        SoundManager.Instance.PlayAudio("click");
    }
    void UnLockedMap(int i)
    {
        // GetCoins is asked for the map's price. When it returns true, the map becomes current and
        // unlocked, and its lock button is updated from the new Locked value.
        if (PlayerManager.Instance.GetCoins(MapManager.Instance.mapList[i].Price))
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            MapManager.Instance.currentMap.Locked = false;
            ViewComponent.UpdateImgLocked(i, MapManager.Instance.mapList[i].Locked);
        }else
        {
            // When the coins are short, a tip message is shown and nothing changes.
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    void SelectedMap(int i)
    {
        // Locked maps cannot be selected; they must first be bought through their lock button.
        if (MapManager.Instance.mapList[i].Locked)
        {
            TipViewPresenter.Instance.UpdateTipMessage("UnLocked");
        }else
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            ViewComponent.SetMapBgPos(i);
        }
    }
    public override void ShowPanel()
    {
        base.ShowPanel();
        ViewComponent.InitMaps(MapManager.Instance.mapList.Count);
        // Integer division picks a page from MaxLevel: MaxLevel 30 gives page 2, which shows
        // levels 25 to 36.
        ViewComponent.levelPage = MapManager.Instance.currentMap.MaxLevel / 12;
        ViewComponent.UpdateTextLevel();
    }
    public void ShowImgMap()
    {
        ViewComponent.ShowImgMap();
        // Moves the highlight back onto the current map's tile, using its Id as the tile index.
        ViewComponent.SetMapBgPos(MapManager.Instance.currentMap.Id);
    }
    IEnumerator Load()
    {
        yield return new WaitForSeconds(0.2f);
        ViewComponent.load.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.Id);
    }
}
