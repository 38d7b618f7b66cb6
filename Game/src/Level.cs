/*
 * Plain record of one level's progress and display data.
 */
using System;
using System.Xml.Serialization;

public class Level
{ 
    public float BestTime;

    public int Index;

    public bool Lock;

    public string Name;

    public int Star;
}
