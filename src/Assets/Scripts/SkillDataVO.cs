/*
 * Serializable skill table: each data entry has id, type, sp and cast timer values, a name and two
 * descriptions.
 */
using System;

[Serializable]
public class SkillDataVO
{
    public Data[] data;

    [Serializable]
    public class Data
    {
        public int id;
        public int type;
        public float sp;
        public float castTimer;
        public string skillName;
        public string skillDescription;
        public string skillDescriptionTH;
    }
}
