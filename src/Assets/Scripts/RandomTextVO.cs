/*
 * Serializable table of entries with id, photo name, and plain and TH descriptions.
 */
using System;

[Serializable]
public class RandomTextVO
{
    public Data[] data;

    [Serializable]
    public class Data
    {
        public int id;
        public string photoName;
        public string rtDescription;
        public string rtDescriptionTH;
    }
}
