/*
 * Builds a list of the crystals whose type is 2, with one row per entry under transforms[0]. Each
 * row gets a label made of the name, a price line and a description, plus an image. The first call
 * to DoAvailableGearCrystal creates the rows and sets isInit. Every later call reuses those rows
 * and only rewrites their text and image, so a language change shows without a rebuild.
 * DoGetGearCrystalData looks up any crystal by id, and DoProcess runs a callback after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.adjust.sdk;
using UnityEngine.Purchasing;
using System;
using System.IO;

public class GearCrystalController : Singleton<GearCrystalController>
{
    /// <summary>
    /// Rows created on the first build; later calls update these same objects in place.
    /// </summary>
    public List<GameObject> allGearCrystalPrefab = new List<GameObject>();

    public GameObject gearCrystalPrefab;
    public Transform[] transforms;

    /// <summary>
    /// Once this is true, crystalDataVO is not scanned again, so entries added to it afterwards get
    /// no rows.
    /// </summary>
    private bool isInit = false;

    private Action processCallback;

    public void DoAvailableGearCrystal()
    {
        if (!isInit)
        {
            // Runs only on the first call, emptying the list before any rows are created.
            Singleton<GameController>.Instance.ClearList(allGearCrystalPrefab);

            for (int i = 0; i < Singleton<GameController>.Instance.crystalDataVO.data.Length; i++)
            {
                // Only entries of type 2 become rows, and all other types are skipped.
                if (Singleton<GameController>.Instance.crystalDataVO.data[i].type == 2)
                {
                    GameObject go = Instantiate(gearCrystalPrefab, transforms[0]);
                    go.GetComponent<ObjectController>().crystalData = Singleton<GameController>.Instance.crystalDataVO.data[i];

                    string fastBuyStr = "";
                    // The price line depends on which prices are positive. If both are, gold comes
                    // first, then crystal, joined by a localized "or". If only one is, only that
                    // price is shown, and if neither is, the line shows Free. With goldPrice 500
                    // and crystalPrice 10 it reads "500 Gold or 10 Crystal" in the two colours,
                    // with numbers formatted by ConvertStringN0.
                    if (go.GetComponent<ObjectController>().crystalData.crystalPrice > 0 && go.GetComponent<ObjectController>().crystalData.goldPrice > 0)
                    {
                        fastBuyStr = "<color=#7a720e>" + Singleton<GameController>.Instance.ConvertStringN0(go.GetComponent<ObjectController>().crystalData.goldPrice) + " Gold</color>";

                        string orStr = "or";
                        // Language 1 changes only the joining word; the words Gold and Crystal are
                        // not changed.
                        if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
                        {
                            orStr = "หรือ";
                        }
                        fastBuyStr += " " + orStr + " <color=#2dbde5>" + Singleton<GameController>.Instance.ConvertStringN0(go.GetComponent<ObjectController>().crystalData.crystalPrice) + " Crystal</color>";
                    }
                    else if (go.GetComponent<ObjectController>().crystalData.crystalPrice > 0)
                    {
                        fastBuyStr = "<color=#2dbde5>" + Singleton<GameController>.Instance.ConvertStringN0(go.GetComponent<ObjectController>().crystalData.crystalPrice) + " Crystal</color>";
                    }
                    else if (go.GetComponent<ObjectController>().crystalData.goldPrice > 0)
                    {
                        fastBuyStr = "<color=#7a720e>" + Singleton<GameController>.Instance.ConvertStringN0(go.GetComponent<ObjectController>().crystalData.goldPrice) + " Gold</color>";
                    }
                    else
                    {
                        fastBuyStr = "<color=#ba2de5>Free</color>";
                    }

                    // The label is the name, a newline, the price line and another newline, then
                    // the description for language 0 or 1. For any other language it ends after
                    // the price line.
                    go.GetComponent<ObjectController>().texts[0].text = go.GetComponent<ObjectController>().crystalData.crystalName;
                    go.GetComponent<ObjectController>().texts[0].text += "\n" + fastBuyStr + "\n";

                    if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
                    {
                        go.GetComponent<ObjectController>().texts[0].text += go.GetComponent<ObjectController>().crystalData.crystalDescription;
                    }
                    else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
                    {
                        go.GetComponent<ObjectController>().texts[0].text += go.GetComponent<ObjectController>().crystalData.crystalDescriptionTH;
                    }

                    var texture = Resources.Load<Texture2D>("crystalImage/" + go.GetComponent<ObjectController>().crystalData.photoName);
                    // A missing image is logged with the crystal id, and the row keeps whatever
                    // sprite the prefab already had.
                    if (texture != null)
                    {
                        go.GetComponent<ObjectController>().images[0].sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(.5f, .5f));
                    }
                    else
                    {
                        Debug.Log(go.GetComponent<ObjectController>().crystalData.id + " is null photo.");
                    }

                    allGearCrystalPrefab.Add(go);
                }
            }

            isInit = true;
        }
        else
        {
            // Repeats the same price, label and image steps on the existing rows, so any change to
            // the format must be made in both branches to keep the labels consistent.
            for (int j = 0; j < allGearCrystalPrefab.Count; j++)
            {
                string fastBuyStr = "";
                if (allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.crystalPrice > 0 && allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.goldPrice > 0)
                {
                    fastBuyStr = "<color=#7a720e>" + Singleton<GameController>.Instance.ConvertStringN0(allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.goldPrice) + " Gold</color>";

                    string orStr = "or";
                    if(Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
                    {
                        orStr = "หรือ";
                    }
                    fastBuyStr += " " + orStr + " <color=#2dbde5>" + Singleton<GameController>.Instance.ConvertStringN0(allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.crystalPrice) + " Crystal</color>";
                }
                else if (allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.crystalPrice > 0)
                {
                    fastBuyStr = "<color=#2dbde5>" + Singleton<GameController>.Instance.ConvertStringN0(allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.crystalPrice) + " Crystal</color>";
                }
                else if (allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.goldPrice > 0)
                {
                    fastBuyStr = "<color=#7a720e>" + Singleton<GameController>.Instance.ConvertStringN0(allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.goldPrice) + " Gold</color>";
                }
                else
                {
                    fastBuyStr = "<color=#ba2de5>Free</color>";
                }

                allGearCrystalPrefab[j].GetComponent<ObjectController>().texts[0].text = allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.crystalName;
                allGearCrystalPrefab[j].GetComponent<ObjectController>().texts[0].text += "\n" + fastBuyStr + "\n";

                if (Singleton<GameController>.Instance.GetCurrentLanguage() == 0)
                {
                    allGearCrystalPrefab[j].GetComponent<ObjectController>().texts[0].text += allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.crystalDescription;
                }
                else if (Singleton<GameController>.Instance.GetCurrentLanguage() == 1)
                {
                    allGearCrystalPrefab[j].GetComponent<ObjectController>().texts[0].text += allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.crystalDescriptionTH;
                }

                // The texture is loaded again and a new Sprite is created on every refresh.
                var texture = Resources.Load<Texture2D>("crystalImage/" + allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.photoName);
                if (texture != null)
                {
                    allGearCrystalPrefab[j].GetComponent<ObjectController>().images[0].sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(.5f, .5f));
                }
                else
                {
                    Debug.Log(allGearCrystalPrefab[j].GetComponent<ObjectController>().crystalData.id + " is null photo.");
                }
            }
        }
    }

    /// <summary>
    /// Searches all crystal data, not only entries of type 2, and returns null when no id matches.
    /// </summary>
    public CrystalDataVO.Data DoGetGearCrystalData(int id)
    {
        for (int i = 0; i < Singleton<GameController>.Instance.crystalDataVO.data.Length; i++)
        {
            if (Singleton<GameController>.Instance.crystalDataVO.data[i].id == id)
            {
                return Singleton<GameController>.Instance.crystalDataVO.data[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Only one callback is stored, so if calls overlap, every pending delay ends by invoking the
    /// most recent callback.
    /// </summary>
    public void DoProcess(float timer, Action callback)
    {
        processCallback = callback;
        StartCoroutine(Process(timer));
    }

    /// <summary>
    /// The delay follows Time.timeScale, and the coroutine stops if this component's GameObject is
    /// deactivated before it ends.
    /// </summary>
    IEnumerator Process(float timer)
    {

        yield return new WaitForSeconds(timer);

        processCallback();
    }
}
