/*
 * Serializable unit table: each entry has id, name, plain and TH descriptions, photo name, star,
 * four skill slot ids, two chance values and an int skillSet array.
 */
using System;

[Serializable]
public class UnitDataVO
{
    public Data[] data;

    [Serializable]
    public class Data
    {
        public int id;
        public string name;
        public string description;
        public string descriptionTH;
        public string photoName;
        public int star;
        public int skillSlot1Id;
        public int skillSlot2Id;
        public int skillSlot3Id;
        public int skillSlot4Id;
        public int skillChance;
        public int skillSetChance;
        public int[] skillSet;
    }
}
