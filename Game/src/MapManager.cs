/*
 * Creates five maps with ids 0 to 4, all unlocked, and makes the first one current. The instance
 * registers itself as the singleton.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapManager
{
	public static MapManager Instance;

    public Map currentMap;

    public List<Map> mapList = new List<Map>();

	public MapManager()
	{
		Instance = this;

        //创建地图数据
        for (int i = 0; i < 5; i++)
        { 
            Map map = new Map(i);
            map.Locked = false;
            mapList.Add(map);
        }

        currentMap = mapList[0];
	}
}
