/*
 * Serializable gear table. Its data array holds one entry per gear, with id, type, star, name, and
 * plain and TH descriptions. Each entry also has six int s-prefixed stats, then float fields for
 * health and spirit points and their regeneration, physical and magical attack and defense, flee,
 * hit and critical values, and an int attack speed.
 */
using System;

[Serializable]
public class GearDataVO
{
    public Data[] data;

    [Serializable]
    public class Data
    {
        public int id;
        public int type;
        public int star;
        public string gearName;
        public string gearDescription;
        public string gearDescriptionTH;

        public int sStr;
        public int sAgi;
        public int sVit;
        public int sInt;
        public int sDex;
        public int sLuk;

        public float healthPoint;
        public float healthPointRegeneration;
        public float spiritPoint;
        public float spiritPointRegeneration;
        public float physicalAttack;
        public float magicalAttack;
        public float physicalDefense;
        public float magicalDefense;
        public float fleeRate;
        public float perfectFleeRate;
        public float hitRate;
        public float criticalRate;
        public float criticalDefense;
        public float criticalDamage;
        public int attackSpeed;
    }
}
