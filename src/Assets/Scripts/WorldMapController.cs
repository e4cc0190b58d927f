/*
 * Shows the world map boxes as locked, unlocked or won from the player data, marks the current map
 * with a particle object, and stores the player's map choice. Each box in gameObjects carries an
 * ObjectController holding its map data, a button and three sprites for those states.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorldMapController : Singleton<WorldMapController>
{
    [Header("World Map Box")]
    public GameObject[] gameObjects;

    private GameObject lastestWorldMapParticle;

    System.Action processCallback;

    public void DoAvailableWorldMap()
    {
        // The particle is created once and then moved between boxes on later calls.
        if (lastestWorldMapParticle == null)
        {
            lastestWorldMapParticle = Instantiate(GameController.Instance.currentWorldMapParticlePrefab);
        }

        // Every box is first locked and given sprite 0, so the passes below only need to unlock;
        // if no box matches the current map, the particle stays where it was.
        for (int i = 0; i < gameObjects.Length; i++)
        {
            gameObjects[i].GetComponent<ObjectController>().buttons[0].interactable = false;
            gameObjects[i].GetComponent<ObjectController>().images[0].sprite = gameObjects[i].GetComponent<ObjectController>().sprites[0];
            if (gameObjects[i].GetComponent<ObjectController>().worldMapData.id == GameController.Instance.playerDataVO.currentWorldMap)
            {
                lastestWorldMapParticle.transform.SetParent(gameObjects[i].transform);
                lastestWorldMapParticle.transform.localScale = new Vector3(1, 1, 1);
                lastestWorldMapParticle.transform.localPosition = new Vector3(0, 0, 0);
            }
        }

        for (int i = 0; i < gameObjects.Length; i++)
        {
            for (int j = 0; j < GameController.Instance.playerDataVO.myWorldMaps.Count; j++)
            {
                if (gameObjects[i].GetComponent<ObjectController>().worldMapData.id == GameController.Instance.playerDataVO.myWorldMaps[j])
                {
                    gameObjects[i].GetComponent<ObjectController>().buttons[0].interactable = true;
                    gameObjects[i].GetComponent<ObjectController>().images[0].sprite = gameObjects[i].GetComponent<ObjectController>().sprites[1];
                    break;
                }
            }

            // The won check runs after the unlock check, so a won map shows sprite 2 over sprite
            // 1; interactability comes only from myWorldMaps, so a won map missing there stays
            // locked.
            for (int j = 0; j < GameController.Instance.playerDataVO.myWonWorldMaps.Count; j++)
            {
                if (gameObjects[i].GetComponent<ObjectController>().worldMapData.id == GameController.Instance.playerDataVO.myWonWorldMaps[j])
                {
                    gameObjects[i].GetComponent<ObjectController>().images[0].sprite = gameObjects[i].GetComponent<ObjectController>().sprites[2];
                    break;
                }
            }
        }
    }

    public void DoSelectAvailableWorldMap(int id)
    {
        GameController.Instance.playerDataVO.currentWorldMap = id;
        GameController.Instance.DoRefreshSelectedWorldMap();
        GameController.Instance.worldMapSelectGameObject.SetActive(false);
        GameController.Instance.groupMainMenuGameObject.SetActive(true);
        // Saving comes last so the stored data includes the new current map.
        GameController.Instance.Save();
    }

    #region Process

    public void DoProcess(float timer, Action callback)
    {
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
