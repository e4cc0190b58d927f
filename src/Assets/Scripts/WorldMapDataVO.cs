/*
 * Serializable world map table: each entry has id, name, two descriptions, maxMonster and an int
 * monsterRate array.
 */
using System;

[Serializable]
public class WorldMapDataVO
{
    public Data[] data;

    [Serializable]
    public class Data
    {
        public int id;
        public string worldMapName;
        public string worldMapDescription;
        public string worldMapDescriptionTH;
        public int maxMonster;
        public int[] monsterRate;
    }
}
