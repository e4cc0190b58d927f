/*
 * Refreshes character screen UI from GameController data. DoCheckStatusPoint shows or hides the
 * six stat upgrade buttons, and DoRefreshImage puts the player's or the enemy's portrait into
 * every image in images, from the full or mini picture folder as isMiniUnitImage selects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    public bool isMiniUnitImage;

    [Space(15)]

    [Header("Components")]
    public Image[] images;
    public Text[] texts;
    public GameObject[] gameObjects;
    public Transform[] statusUpgradeMothers;

    /// <summary>
    /// Each of the two statusUpgradeMothers must hold at least three children, each with a child
    /// button: parent 0 holds Str, Agi and Vit in child order, and parent 1 holds Int, Dex and Luk.
    /// With points left, a button is hidden once its stat reaches 100 and shown otherwise; e.g. 2
    /// points and sAgi 100 hides only the second button of parent 0. With no points, all six are
    /// hidden.
    /// </summary>
    public void DoCheckStatusPoint()
    {
        if (GameController.Instance.player.saveCharacterDataVO.statusPoint > 0)
        {
            for (int i = 0; i < 3; i++)
            {
                if (GameController.Instance.player.saveCharacterDataVO.sStr >= 100 && i == 0)
                {
                    statusUpgradeMothers[0].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                }
                else if (GameController.Instance.player.saveCharacterDataVO.sAgi >= 100 && i == 1)
                {
                    statusUpgradeMothers[0].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                }
                else if (GameController.Instance.player.saveCharacterDataVO.sVit >= 100 && i == 2)
                {
                    statusUpgradeMothers[0].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    statusUpgradeMothers[0].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
                }
            }

            for (int i = 0; i < 3; i++)
            {
                if (GameController.Instance.player.saveCharacterDataVO.sInt >= 100 && i == 0)
                {
                    statusUpgradeMothers[1].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                }
                else if (GameController.Instance.player.saveCharacterDataVO.sDex >= 100 && i == 1)
                {
                    statusUpgradeMothers[1].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                }
                else if (GameController.Instance.player.saveCharacterDataVO.sLuk >= 100 && i == 2)
                {
                    statusUpgradeMothers[1].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    statusUpgradeMothers[1].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                statusUpgradeMothers[0].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
            for (int i = 0; i < 3; i++)
            {
                statusUpgradeMothers[1].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// type 1 uses the player from PlayerController and type 2 the enemy held by GameController;
    /// any other value changes nothing.
    /// </summary>
    public void DoRefreshImage(int type)
    {
        if (type == 1)
        {
            Debug.Log("Refresh player unit image.");
            for (int i = 0; i < images.Length; i++)
            {
                // The texture must exist under the chosen folder, as its width and height are read
                // without a null check; when isMiniUnitImage is set, the mini path replaces the
                // full-size load.
                Texture2D photoTexture = Resources.Load<Texture2D>("unitImage/" + GameController.Instance.GetUnitDataVO(PlayerController.Instance.saveCharacterDataVO.id).photoName);
                if (isMiniUnitImage)
                {
                    photoTexture = Resources.Load<Texture2D>("miniUnitImage/" + GameController.Instance.GetUnitDataVO(PlayerController.Instance.saveCharacterDataVO.id).photoName);
                }

                // The sprite covers the whole texture with a centered pivot.
                images[i].sprite = Sprite.Create(photoTexture, new Rect(0.0f, 0.0f, photoTexture.width, photoTexture.height), new Vector2(0.5f, 0.5f));
            }
        }
        else if (type == 2)
        {
            Debug.Log("Refresh enemy unit image.");
            for (int i = 0; i < images.Length; i++)
            {
                // The same texture rule applies here, with the unit id taken from the enemy's save
                // data.
                Texture2D photoTexture = Resources.Load<Texture2D>("unitImage/" + GameController.Instance.GetUnitDataVO(GameController.Instance.enemy.saveCharacterDataVO.id).photoName);
                if (isMiniUnitImage)
                {
                    photoTexture = Resources.Load<Texture2D>("miniUnitImage/" + GameController.Instance.GetUnitDataVO(GameController.Instance.enemy.saveCharacterDataVO.id).photoName);
                }

                images[i].sprite = Sprite.Create(photoTexture, new Rect(0.0f, 0.0f, photoTexture.width, photoTexture.height), new Vector2(0.5f, 0.5f));
            }
        }
    }
}
