/*
 * Holds the player's saved state and stores it as JSON in playerData.json under
 * Application.persistentDataPath. Load fills this object from the file when the file exists and
 * otherwise keeps the defaults, then runs its callback either way. Save writes the serialized
 * fields back, replacing the file. The lists start empty, so a new player has no maps, gears,
 * characters or random texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[Serializable]
public class PlayerDataVO
{
    public bool isInitial;
    public bool isFirstTimeBattle;
    public int gold;
    public int crystal;
    public int currentWorldMap;
    public int language;
    public bool isSFXOff;
    public bool isBGMOff;
    public List<int> myWorldMaps = new List<int>();
    public List<int> myWonWorldMaps = new List<int>();
    public List<int> myGears = new List<int>();
    public List<Data> data = new List<Data>();
    public List<RandomTextData> randomText = new List<RandomTextData>();

    [Serializable]
    public class Data
    {
        public CharacterDataVO characterDataVO = new CharacterDataVO();
    }

    [Serializable]
    public class RandomTextData
    {
        public int id;
        public string photoName;
        public string rtDescription;
        public string rtDescriptionTH;
    }

    string GetPath()
    {
        return Path.Combine(Application.persistentDataPath, "playerData.json");
    }

    public void Load(Action callback)
    {
        if (File.Exists(GetPath()))
        {
            // Overwrites this instance in place rather than making a new one, so fields missing
            // from the file keep their current values.
            JsonUtility.FromJsonOverwrite(File.ReadAllText(GetPath()), this);
            Debug.Log("<color=#9eff91>Player data loaded.</color>");
        }
        else
        {
            Debug.Log("<color=#9eff91>No player data, new player.</color>");
        }
        // Runs after either branch; a read or parse exception above stops it from being reached.
        callback();
    }

    public void Save()
    {
        File.WriteAllText(GetPath(), JsonUtility.ToJson(this));
        Debug.Log("<color=#9eff91>Player data saved.</color>");
    }

    public void Save(Action callback)
    {
        Save();
        callback();
    }
}
