/*
 * Builds and filters the list of gear a player can put into a character slot. DoAvailableGear
 * records the slot, builds one row per distinct owned gear id under transforms[0], counts copies
 * of the same id on a single row, and then applies the star and type dropdown filters.
 * DoSelectAvailableGear later writes the chosen id into the slot stored by the last
 * DoAvailableGear call, so the two must be called in that order. Gear definitions come from
 * GameController's gearDataVO, and DoProcess runs a callback after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.adjust.sdk;
using UnityEngine.Purchasing;
using System;
using System.IO;

public class GearController : Singleton<GearController>
{
    /// <summary>
    /// Rows currently listed, one per distinct gear id; DoRefreshFilter only hides or shows them
    /// and never removes any.
    /// </summary>
    public List<GameObject> allGearSelectPrefab = new List<GameObject>();

    public GameObject gearSelectPrefab;
    public Transform[] transforms;

    /// <summary>
    /// Index 0 filters by star and index 1 by type; a value of 0 on either means that field is not
    /// filtered.
    /// </summary>
    public Dropdown[] dropdowns;

    /// <summary>
    /// Slot number exactly as passed to DoAvailableGear; GameController is told the slot minus one,
    /// while DoSetGearToSlot receives it unchanged.
    /// </summary>
    private int currentSelectGearSlot = 0;

    private Action processCallback;

    /// <summary>
    /// Setting both dropdowns to 0 makes DoRefreshFilter take its show-all path.
    /// </summary>
    public void ResetFilter()
    {
        dropdowns[0].value = 0;
        dropdowns[1].value = 0;
        dropdowns[0].RefreshShownValue();
        dropdowns[1].RefreshShownValue();
        DoRefreshFilter();
    }

    public void DoAvailableGear(int slot)
    {
        currentSelectGearSlot = slot;

        Singleton<GameController>.Instance.DoGearCurrentSelect(currentSelectGearSlot - 1);

        Singleton<GameController>.Instance.ClearList(allGearSelectPrefab);

        // Adds id 0 to the saved owned list if it is absent, so the list always offers that entry;
        // this changes player data, not just the display.
        if (!Singleton<GameController>.Instance.playerDataVO.myGears.Contains(0))
        {
            Singleton<GameController>.Instance.playerDataVO.myGears.Add(0);
        }

        // Sorting puts equal ids next to each other and orders the rows by id, because rows are
        // created in iteration order.
        Singleton<GameController>.Instance.playerDataVO.myGears.Sort();

        for (int i = 0; i < Singleton<GameController>.Instance.playerDataVO.myGears.Count; i++)
        {
            bool found = false;

            int gearId = Singleton<GameController>.Instance.playerDataVO.myGears[i];

            for (int j = 0; j < allGearSelectPrefab.Count; j++)
            {
                // Rows are matched by the id that DoGetGearData returns, so every owned id must
                // exist in gearDataVO for this comparison to work.
                if (allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.id == DoGetGearData(gearId).id)
                {
                    // A new row has a count of 0, which stands for a single copy, so the second
                    // copy jumps straight to 2. For owned ids [5, 5, 5], the row goes 0, 2, 3 and
                    // shows "x3".
                    if (allGearSelectPrefab[j].GetComponent<ObjectController>().duplicateGearCount == 0)
                    {
                        allGearSelectPrefab[j].GetComponent<ObjectController>().duplicateGearCount = 2;
                    }
                    else
                    {
                        allGearSelectPrefab[j].GetComponent<ObjectController>().duplicateGearCount += 1;
                    }

                    // Builds the label with the gear name at two thirds of the font size, tinted
                    // by its star colour, and the description at half size. Languages other than 0
                    // and 1 leave the label unchanged.
                    if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
                    {
                        allGearSelectPrefab[j].GetComponent<ObjectController>().texts[0].text = "<size=" + allGearSelectPrefab[j].GetComponent<ObjectController>().texts[0].fontSize / 1.5f + "><color=#" + ColorUtility.ToHtmlStringRGB(Singleton<GameController>.Instance.SetImageColorFromStar(allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.star)) + ">" + allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.gearName + "</color></size>\n<size=" + allGearSelectPrefab[j].GetComponent<ObjectController>().texts[0].fontSize / 2 + ">" + allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.gearDescription + "</size>";
                    }
                    else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
                    {
                        allGearSelectPrefab[j].GetComponent<ObjectController>().texts[0].text = "<size=" + allGearSelectPrefab[j].GetComponent<ObjectController>().texts[0].fontSize / 1.5f + "><color=#" + ColorUtility.ToHtmlStringRGB(Singleton<GameController>.Instance.SetImageColorFromStar(allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.star)) + ">" + allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.gearName + "</color></size>\n<size=" + allGearSelectPrefab[j].GetComponent<ObjectController>().texts[0].fontSize / 2 + ">" + allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.gearDescriptionTH + "</size>";
                    }

                    found = true;
                    allGearSelectPrefab[j].GetComponent<ObjectController>().texts[1].text = "x" + Singleton<GameController>.Instance.ConvertStringN0(allGearSelectPrefab[j].GetComponent<ObjectController>().duplicateGearCount);

                    break;
                }
            }

            if (!found)
            {
                // The first copy of an id creates its row, and the count text stays blank until a
                // duplicate arrives.
                GameObject go = Instantiate(gearSelectPrefab, transforms[0]);
                go.GetComponent<ObjectController>().gearData = DoGetGearData(gearId);

                if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
                {
                    go.GetComponent<ObjectController>().texts[0].text = "<size=" + go.GetComponent<ObjectController>().texts[0].fontSize / 1.5f + "><color=#" + ColorUtility.ToHtmlStringRGB(Singleton<GameController>.Instance.SetImageColorFromStar(go.GetComponent<ObjectController>().gearData.star)) + ">" + go.GetComponent<ObjectController>().gearData.gearName + "</color></size>\n<size=" + go.GetComponent<ObjectController>().texts[0].fontSize / 2 + ">" + go.GetComponent<ObjectController>().gearData.gearDescription + "</size>";
                }
                else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
                {
                    go.GetComponent<ObjectController>().texts[0].text = "<size=" + go.GetComponent<ObjectController>().texts[0].fontSize / 1.5f + "><color=#" + ColorUtility.ToHtmlStringRGB(Singleton<GameController>.Instance.SetImageColorFromStar(go.GetComponent<ObjectController>().gearData.star)) + ">" + go.GetComponent<ObjectController>().gearData.gearName + "</color></size>\n<size=" + go.GetComponent<ObjectController>().texts[0].fontSize / 2 + ">" + go.GetComponent<ObjectController>().gearData.gearDescriptionTH + "</size>";
                }

                // The image is chosen by gear type, so all gear of one type shares the same
                // sprite.
                var texture = Resources.Load<Texture2D>("gearImage/" + go.GetComponent<ObjectController>().gearData.type);
                go.GetComponent<ObjectController>().images[0].sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(.5f, .5f));

                allGearSelectPrefab.Add(go);

                go.GetComponent<ObjectController>().texts[1].text = "";
            }
        }

        // Re-applies the current dropdown choices so that the rebuilt list matches the active
        // filter.
        DoRefreshFilter();
    }

    public void DoRefreshFilter()
    {
        DoRefreshFilter(dropdowns[0].value, dropdowns[1].value);
    }

    /// <summary>
    /// A row stays active only when it matches every nonzero criterion. With star 3 and type 0,
    /// only rows whose gear has star 3 remain visible.
    /// </summary>
    private void DoRefreshFilter(int star, int type)
    {
        if (star == 0 && type == 0)
        {
            for (int j = 0; j < allGearSelectPrefab.Count; j++)
            {
                allGearSelectPrefab[j].SetActive(true);
            }

            return;
        }

        for (int j = 0; j < allGearSelectPrefab.Count; j++)
        {
            if (star == 0 && type != 0)
            {
                if (allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.type == type)
                {
                    allGearSelectPrefab[j].SetActive(true);
                }
                else
                {
                    allGearSelectPrefab[j].SetActive(false);
                }
            }
            else if (star != 0 && type == 0)
            {
                if (allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.star == star)
                {
                    allGearSelectPrefab[j].SetActive(true);
                }
                else
                {
                    allGearSelectPrefab[j].SetActive(false);
                }
            }
            else
            {
                if (allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.star == star && allGearSelectPrefab[j].GetComponent<ObjectController>().gearData.type == type)
                {
                    allGearSelectPrefab[j].SetActive(true);
                }
                else
                {
                    allGearSelectPrefab[j].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Searches gearDataVO one entry at a time and returns null when no entry has the id.
    /// </summary>
    public GearDataVO.Data DoGetGearData(int id)
    {
        for (int i = 0; i < Singleton<GameController>.Instance.gearDataVO.data.Length; i++)
        {
            if (Singleton<GameController>.Instance.gearDataVO.data[i].id == id)
            {
                return Singleton<GameController>.Instance.gearDataVO.data[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Stores the gear in the slot saved by the last DoAvailableGear call, refreshes the
    /// selected-gear display and then hides the selection panel.
    /// </summary>
    public void DoSelectAvailableGear(int id)
    {
        Singleton<PlayerController>.Instance.saveCharacterDataVO.DoSetGearToSlot(id, currentSelectGearSlot);
        Singleton<GameController>.Instance.DoRefreshSelectedGear();
        Singleton<GameController>.Instance.gearSelectGameObject.SetActive(false);
    }

    /// <summary>
    /// Only one callback is kept. A second call before the first delay ends replaces it, so both
    /// coroutines invoke the newer callback.
    /// </summary>
    public void DoProcess(float timer, Action callback)
    {
        processCallback = callback;
        StartCoroutine(Process(timer));
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the delay stretches or pauses with Time.timeScale.
    /// </summary>
    IEnumerator Process(float timer)
    {

        yield return new WaitForSeconds(timer);

        processCallback();
    }
}
