/*
 * Serializable crystal table: each data entry holds id, type, name, plain and TH descriptions,
 * photo name, gold and crystal prices.
 */
using System;

[Serializable]
public class CrystalDataVO
{
    public Data[] data;

    [Serializable]
    public class Data
    {
        public int id;
        public int type;
        public string crystalName;
        public string crystalDescription;
        public string crystalDescriptionTH;
        public string photoName;
        public int goldPrice;
        public int crystalPrice;
    }
}
