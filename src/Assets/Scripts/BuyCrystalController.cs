/*
 * Calls RefreshCrystal on the ObjectController of every object in gameObjects, in array order.
 */
using UnityEngine;

public class BuyCrystalController : MonoBehaviour
{
    public GameObject[] gameObjects;

    public void RefreshCrystalData()
    {
        for (int i = 0; i < gameObjects.Length; i++)
        {
            gameObjects[i].GetComponent<ObjectController>().RefreshCrystal();
        }
    }
}
