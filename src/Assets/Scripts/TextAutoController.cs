/*
 * Sets a Text caption from textId and the current language whenever the object is enabled or
 * DoRefresh is called: textId 1 gives a confirm caption and 2 a cancel caption, in English for
 * language 0 or Thai for language 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextAutoController : MonoBehaviour
{
    private Text text;
    public int textId;

    private void OnEnable()
    {
        DoRefresh();
    }

    public void DoRefresh()
    {
        // The Text is found once and cached; with none on the object, the method only logs and
        // returns.
        if (text == null && GetComponent<Text>() != null)
        {
            text = GetComponent<Text>();
        }
        else if (text == null)
        {
            Debug.Log(name + " is null Text UI but useing TextAutoController.");
            return;
        }

        if (GameController.Instance == null)
        {
            Debug.Log("GameController is null.");
            return;
        }

        // Any other textId or language value leaves the text as it was.
        if (textId == 1)
        {
            if (GameController.Instance.GetCurrentLanguage() == 0)
            {
                text.text = "Confirm";
                return;
            }
            else if (GameController.Instance.GetCurrentLanguage() == 1)
            {
                text.text = "ยืนยัน";
                return;
            }
        }
        else if (textId == 2)
        {
            if (GameController.Instance.GetCurrentLanguage() == 0)
            {
                text.text = "Cancel";
                return;
            }
            else if (GameController.Instance.GetCurrentLanguage() == 1)
            {
                text.text = "ยกเลิก";
                return;
            }
        }
    }
}
