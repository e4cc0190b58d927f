/*
 * Builds the list of owned characters for the unit select screen, one entry per character in the
 * player data, and filters the entries by star with the first dropdown. Picking an entry passes
 * its unique id to GameController and swaps the select screen back to the character and main menu
 * views. DoProcess runs a callback after a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UnitController : Singleton<UnitController>
{
    public List<GameObject> allUnitSelectPrefab = new List<GameObject>();

    [Space(15)]

    public GameObject unitSelectPrefab;

    [Space(15)]

    public Transform[] transforms;

    [Space(15)]

    public Dropdown[] dropdowns;

    System.Action processCallback;

    public void ResetFilter()
    {
        dropdowns[0].value = 0;
        dropdowns[0].RefreshShownValue();
        DoRefreshFilter();
    }


    public void DoAvailableUnit()
    {
        GameController.Instance.ClearList(allUnitSelectPrefab);
        // The player's character list is sorted by character id and written back, so the stored
        // order changes as well as the display order.
        GameController.Instance.playerDataVO.data = GameController.Instance.playerDataVO.data.OrderBy(w => w.characterDataVO.id).ToList();
        for (int i = 0; i < GameController.Instance.playerDataVO.data.Count; i++)
        {
            GameObject newObject = Instantiate(unitSelectPrefab, transforms[0]);
            newObject.GetComponent<ObjectController>().playerData = GameController.Instance.playerDataVO.data[i];
            // DoGetUnitData returns null for an unknown id, and the next line reads its name
            // straight away, so every owned character id must exist in the unit data.
            newObject.GetComponent<ObjectController>().unitData = DoGetUnitData(GameController.Instance.playerDataVO.data[i].characterDataVO.id);
            newObject.GetComponent<ObjectController>().texts[0].text = newObject.GetComponent<ObjectController>().unitData.name;
            newObject.GetComponent<ObjectController>().texts[1].text = GameController.Instance.playerDataVO.data[i].characterDataVO.level.ToString();
            newObject.GetComponent<ObjectController>().images[1].color = GameController.Instance.SetImageColorFromStar(newObject.GetComponent<ObjectController>().unitData.star);
            Texture2D photoTexture = Resources.Load<Texture2D>("miniUnitImage/" + newObject.GetComponent<ObjectController>().unitData.photoName);
            if (photoTexture != null)
            {
                newObject.GetComponent<ObjectController>().images[0].sprite = Sprite.Create(photoTexture, new Rect(0.0f, 0.0f, photoTexture.width, photoTexture.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Debug.Log(newObject.GetComponent<ObjectController>().unitData.id + " is null photo.");
            }
            allUnitSelectPrefab.Add(newObject);
        }
        // New entries start active, so the dropdown's current filter is applied again after each
        // rebuild.
        DoRefreshFilter();
    }

    #region Available unit

    public void DoRefreshFilter()
    {
        DoRefreshFilter(dropdowns[0].value);
    }

    /// <summary>
    /// The dropdown index is used as the star count: 0 shows every entry, and e.g. 3 shows only
    /// entries whose unit has 3 stars, hiding the rest.
    /// </summary>
    void DoRefreshFilter(int star)
    {
        if (star == 0)
        {
            for (int i = 0; i < allUnitSelectPrefab.Count; i++)
            {
                allUnitSelectPrefab[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < allUnitSelectPrefab.Count; i++)
            {
                if (allUnitSelectPrefab[i].GetComponent<ObjectController>().unitData.star == star)
                {
                    allUnitSelectPrefab[i].SetActive(true);
                }
                else
                {
                    allUnitSelectPrefab[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Linear search over the loaded unit data; the first match wins, and null means no unit has
    /// that id.
    /// </summary>
    public UnitDataVO.Data DoGetUnitData(int id)
    {
        for (int i = 0; i < GameController.Instance.unitDataVO.data.Length; i++)
        {
            if (GameController.Instance.unitDataVO.data[i].id == id)
            {
                return GameController.Instance.unitDataVO.data[i];
            }
        }

        return null;
    }

    public void DoSelectAvailableUnit(int uniqueId)
    {
        Debug.Log("Select Unit uniqueId: " + uniqueId);

        GameController.Instance.DoRefreshSelectedUnit(uniqueId);
        GameController.Instance.unitSelectGameObject.SetActive(false);
        GameController.Instance.groupcharacterGameObject.SetActive(true);
        GameController.Instance.player.DoCharacterButton();
        GameController.Instance.groupMainMenuGameObject.SetActive(true);
    }

    #endregion

    #region Process

    public void DoProcess(float timer, Action callback)
    {
        // A single field holds the callback, so a second call before the first wait ends replaces
        // it, and both waits then invoke the newer callback.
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
