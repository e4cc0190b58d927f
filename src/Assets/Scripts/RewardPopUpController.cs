/*
 * Fills the first text and image of a reward pop-up with a name and sprite; the overload without a
 * color tints white, leaving the sprite's own colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardPopUpController : MonoBehaviour
{
    public Text[] texts;
    public Image[] images;
    public void ShowRewardPopUp(string name,Sprite sprite) {
        texts[0].text = name;
        images[0].sprite = sprite;
        images[0].color = Color.white;
    }
    public void ShowRewardPopUp(string name,Sprite sprite,Color color)
    {
        texts[0].text = name;
        images[0].sprite = sprite;
        images[0].color = color;
    }
}
