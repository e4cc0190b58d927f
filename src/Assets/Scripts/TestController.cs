/*
 * Each A key press adds 100 crystal, refreshes the gold and crystal display, then saves the player
 * data.
 */
using UnityEngine;

public class TestController : Singleton<TestController>
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            GameController.Instance.playerDataVO.crystal += 100;
            GameController.Instance.RefreshGoldAndCrystal();
            GameController.Instance.Save();
        }
    }
}
