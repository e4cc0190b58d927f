/*
 * Builds the crystal shop list for crystals of type 1 and fills each entry with the crystal's
 * name, a colored price line and a description in the current language. The first call
 * instantiates entries under transforms[0] and sets isInit. Later calls only rewrite the text and
 * image of those same entries, so a language change is picked up, but crystals added to the data
 * after the first call are not. DoGetUnitCrystalData looks up any crystal by id, and DoProcess
 * runs a callback after a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnitCrystalController : Singleton<UnitCrystalController>
{
    public List<GameObject> allUnitCrystalPrefab = new List<GameObject>();

    [Space(15)]

    public GameObject unitCrystalPrefab;

    [Space(15)]

    public Transform[] transforms;

    private bool isInit;

    System.Action processCallback;

    public void DoAvailableUnitCrystal()
    {
        // isInit is never cleared here, so the list is instantiated once per component.
        if (!isInit)
        {
            GameController.Instance.ClearList(allUnitCrystalPrefab);
            for (int i = 0; i < GameController.Instance.crystalDataVO.data.Length; i++)
            {
                // Crystals of any other type get no entry.
                if (GameController.Instance.crystalDataVO.data[i].type == 1)
                {

                    GameObject newObject = Instantiate(unitCrystalPrefab, transforms[0]);
                    newObject.GetComponent<ObjectController>().crystalData = GameController.Instance.crystalDataVO.data[i];
                    string priceString = "";
                    // The price line has four cases. Both prices above zero give the gold price,
                    // the word for "or" in the current language, and the crystal price; only one
                    // price above zero gives that price alone; neither gives Free. For example,
                    // goldPrice 0 and crystalPrice 30 takes the crystal-only branch, and a
                    // negative price counts as not set.
                    if (newObject.GetComponent<ObjectController>().crystalData.crystalPrice > 0 && newObject.GetComponent<ObjectController>().crystalData.goldPrice > 0)
                    {
                        // The color tags are rich text markup, rendered as colors when the Text
                        // component has rich text enabled.
                        priceString = "<color=#7a720e>" + GameController.Instance.ConvertStringN0(newObject.GetComponent<ObjectController>().crystalData.goldPrice) + " Gold</color>";
                        string orString = "or";
                        // Only language 1 switches the joining word; every other value keeps the
                        // English one.
                        if (GameController.Instance.GetCurrentLanguage() == 1)
                        {
                            orString = "หรือ";
                        }
                        priceString = priceString + " " + orString + " <color=#2dbde5>" + GameController.Instance.ConvertStringN0(newObject.GetComponent<ObjectController>().crystalData.crystalPrice) + " Crystal</color>";
                    }
                    else if (newObject.GetComponent<ObjectController>().crystalData.crystalPrice > 0)
                    {
                        priceString = "<color=#2dbde5>" + GameController.Instance.ConvertStringN0(newObject.GetComponent<ObjectController>().crystalData.crystalPrice) + " Crystal</color>";
                    }
                    else if (newObject.GetComponent<ObjectController>().crystalData.goldPrice > 0)
                    {
                        priceString = "<color=#7a720e>" + GameController.Instance.ConvertStringN0(newObject.GetComponent<ObjectController>().crystalData.goldPrice) + " Gold</color>";
                    }
                    else
                    {
                        priceString = "<color=#ba2de5>Free</color>";
                    }

                    newObject.GetComponent<ObjectController>().texts[0].text = newObject.GetComponent<ObjectController>().crystalData.crystalName;
                    // The entry text is built as name, newline, price line, newline, then the
                    // description.
                    newObject.GetComponent<ObjectController>().texts[0].text += "\n" + priceString + "\n";


                    // Language 0 appends the English description and 1 the Thai one; any other
                    // value leaves the text ending after the price line.
                    if (GameController.Instance.GetCurrentLanguage() == 0)
                    {
                        newObject.GetComponent<ObjectController>().texts[0].text += newObject.GetComponent<ObjectController>().crystalData.crystalDescription;
                    }
                    else if (GameController.Instance.GetCurrentLanguage() == 1)
                    {
                        newObject.GetComponent<ObjectController>().texts[0].text += newObject.GetComponent<ObjectController>().crystalData.crystalDescriptionTH;
                    }

                    // A missing image only logs the crystal id and keeps the prefab's existing
                    // sprite.
                    Texture2D photoTexture = Resources.Load<Texture2D>("crystalImage/" + newObject.GetComponent<ObjectController>().crystalData.photoName);
                    if (photoTexture != null)
                    {
                        newObject.GetComponent<ObjectController>().images[0].sprite = Sprite.Create(photoTexture, new Rect(0.0f, 0.0f, photoTexture.width, photoTexture.height), new Vector2(0.5f, 0.5f));
                    }
                    else
                    {
                        Debug.Log(newObject.GetComponent<ObjectController>().crystalData.id + " is null photo.");
                    }
                    // Only entries actually created are tracked, and the refresh pass walks this
                    // list.
                    allUnitCrystalPrefab.Add(newObject);
                }
            }
            isInit = true;
        }
        else
        {
            // The refresh pass repeats the same price, text and image steps on the existing
            // entries, which picks up a language change without instantiating anything.
            for (int i = 0; i < allUnitCrystalPrefab.Count; i++)
            {
                string priceString = "";
                if (allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.crystalPrice > 0 && allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.goldPrice > 0)
                {
                    priceString = "<color=#7a720e>" + GameController.Instance.ConvertStringN0(allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.goldPrice) + " Gold</color>";
                    string orString = "or";
                    if (GameController.Instance.GetCurrentLanguage() == 1)
                    {
                        orString = "หรือ";
                    }
                    priceString = priceString + " " + orString + " <color=#2dbde5>" + GameController.Instance.ConvertStringN0(allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.crystalPrice) + " Crystal</color>";
                }
                else if (allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.crystalPrice > 0)
                {
                    priceString = "<color=#2dbde5>" + GameController.Instance.ConvertStringN0(allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.crystalPrice) + " Crystal</color>";
                }
                else if (allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.goldPrice > 0)
                {
                    priceString = "<color=#7a720e>" + GameController.Instance.ConvertStringN0(allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.goldPrice) + " Gold</color>";
                }
                else
                {
                    priceString = "<color=#ba2de5>Free</color>";
                }

                // The text is reassigned before anything is appended, so repeated refreshes do not
                // stack old content.
                allUnitCrystalPrefab[i].GetComponent<ObjectController>().texts[0].text = allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.crystalName;
                allUnitCrystalPrefab[i].GetComponent<ObjectController>().texts[0].text += "\n" + priceString + "\n";

                if (GameController.Instance.GetCurrentLanguage() == 0)
                {
                    allUnitCrystalPrefab[i].GetComponent<ObjectController>().texts[0].text += allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.crystalDescription;
                }
                else if (GameController.Instance.GetCurrentLanguage() == 1)
                {
                    allUnitCrystalPrefab[i].GetComponent<ObjectController>().texts[0].text += allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.crystalDescriptionTH;
                }

                // Image loading works as in the first build; a missing texture leaves the entry's
                // current sprite in place.
                Texture2D photoTexture = Resources.Load<Texture2D>("crystalImage/" + allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.photoName);
                if (photoTexture != null)
                {
                    allUnitCrystalPrefab[i].GetComponent<ObjectController>().images[0].sprite = Sprite.Create(photoTexture, new Rect(0.0f, 0.0f, photoTexture.width, photoTexture.height), new Vector2(0.5f, 0.5f));
                }
                else
                {
                    Debug.Log(allUnitCrystalPrefab[i].GetComponent<ObjectController>().crystalData.id + " is null photo.");
                }
            }
        }
    }

    #region Available unit crystal

    /// <summary>
    /// Searches every crystal, not only type 1, and returns the first id match or null.
    /// </summary>
    public CrystalDataVO.Data DoGetUnitCrystalData(int id)
    {
        for (int i = 0; i < GameController.Instance.crystalDataVO.data.Length; i++)
        {
            if (GameController.Instance.crystalDataVO.data[i].id == id)
            {
                return GameController.Instance.crystalDataVO.data[i];
            }
        }

        return null;
    }

    #endregion

    #region Process

    public void DoProcess(float timer, Action callback)
    {
        // One callback field is shared, so a later call before an earlier wait ends replaces the
        // callback that both waits will invoke.
        processCallback = callback;
        StartCoroutine(Process(timer));
    }

    IEnumerator Process(float timer)
    {
        yield return new WaitForSeconds(timer);
        processCallback.Invoke();
    }

    #endregion
}
