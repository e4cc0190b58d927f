/*
 * Fills the crystal reward popup: the first text gets the crystal name, the second the item name,
 * and the image a sprite made from a whole texture loaded from Resources. Units load
 * miniUnitImage/ plus their photo name, and gear loads gearImage/ plus its type number.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrystalPopUpController : MonoBehaviour
{
    public Text[] texts;
    public Image[] images;

    public void DoShowUnitCrystalGet(string photoName, string crystalName, string name, int id, bool isDuplicate)
    {
        DoShowCrystalGet(crystalName, name, Resources.Load<Texture2D>("miniUnitImage/" + photoName));
    }

    public void DoShowGearCrystalGet(int type, string crystalName, string gearName, int star, int id, bool isDuplicate)
    {
        // The gear name is wrapped in a rich-text colour tag built from the star colour, such as
        // <color=#RRGGBB>name</color>.
        DoShowCrystalGet(crystalName, "<color=#" + ColorUtility.ToHtmlStringRGB(GameController.Instance.SetImageColorFromStar(star)) + ">" + gearName + "</color>",
            Resources.Load<Texture2D>("gearImage/" + type));
    }

    void DoShowCrystalGet(string crystalName, string name, Texture2D photoTexture)
    {
        texts[0].text = crystalName;
        texts[1].text = name;
        images[0].sprite = Sprite.Create(photoTexture, new Rect(0.0f, 0.0f, photoTexture.width, photoTexture.height), new Vector2(0.5f, 0.5f));
    }
}
