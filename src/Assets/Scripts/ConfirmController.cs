/*
 * Drives one reusable dialog panel. The DoShowConfirm overloads fill the title and description
 * texts, activate the panel and store the actions its buttons will run, each richer overload
 * calling a plainer one first and then adding to it. DoGoldOrCrystal reuses the same texts and
 * objects to offer a choice between a gold price and a crystal price. Every button handler goes
 * through DoClose, which hides the panel before running its stored action, so an action may open
 * the dialog again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ConfirmController : MonoBehaviour
{
    public Text[] texts;
    public Image[] images;
    public GameObject[] gameObjects;
    public Button[] buttons;

    Action confirmCallback;
    Action cancelCallback;
    Action sellCallback;
    Action resetCallback;
    Action goldCallback;
    Action crystalCallback;

    public void DoShowConfirm(string title, string description)
    {
        // Clears the confirm action here, so a dialog shown through this overload alone closes on
        // OK without running anything.
        confirmCallback = null;
        texts[0].text = title;
        texts[1].text = description;
        gameObject.SetActive(true);
    }

    public void DoShowConfirm(string title, string description, Action confirm)
    {
        DoShowConfirm(title, description, null, false, 0, confirm, null);
    }

    public void DoShowConfirm(string title, string description, Sprite sprite, bool isShowImage, int star, Action select, Action cancel)
    {
        DoShowConfirm(title, description);
        confirmCallback = select;
        cancelCallback = cancel;
        images[0].sprite = sprite;
        // The star count picks the second image's colour through GameController; the simpler
        // overloads pass 0.
        images[1].color = GameController.Instance.SetImageColorFromStar(star);
        // Object 0 holds the image; objects 1 and 2 start hidden and only the sell/reset overload
        // turns them on.
        gameObjects[0].SetActive(isShowImage);
        gameObjects[1].SetActive(false);
        gameObjects[2].SetActive(false);
        buttons[0].interactable = true;
    }

    public void DoShowConfirm(string title, string description, Sprite sprite, bool isShowImage, int star, Action select, Action cancel,
        Action sell, string sellTitle, string sellDescription, Action reset, string resetTitle, string resetDescription)
    {
        DoShowConfirm(title, description, sprite, isShowImage, star, select, cancel);
        // Sell and reset don't act at once: each reopens this dialog as a second confirmation,
        // whose confirm runs sell or reset and whose cancel runs the same cancel action.
        sellCallback = () => DoShowConfirm(sellTitle, sellDescription, null, false, 0, sell, cancel);
        resetCallback = () => DoShowConfirm(resetTitle, resetDescription, null, false, 0, reset, cancel);
        gameObjects[1].SetActive(true);
        gameObjects[2].SetActive(true);
    }

    /// <summary>
    /// Lets a caller disable the confirm button after showing; any show that goes through the
    /// seven-argument overload enables it again.
    /// </summary>
    public void DoSetConfirmInteractable(bool isInteractable)
    {
        buttons[0].interactable = isInteractable;
    }

    public void DoGoldOrCrystal(Action gold, Action crystal, string goldPrice, string crystalPrice, string name)
    {
        goldCallback = gold;
        crystalCallback = crystal;
        texts[0].text = name;
        texts[1].text = goldPrice + " Gold";
        texts[2].text = crystalPrice + " Crystal";
        // The gold option shows if it has a price, or if crystal is also "0", so at least one
        // option is visible; gold "0" and crystal "50" shows only crystal, and both "0" shows only
        // gold.
        gameObjects[0].SetActive(goldPrice != "0" || crystalPrice == "0");
        gameObjects[1].SetActive(crystalPrice != "0");
        gameObject.SetActive(true);
    }

    public void DoConfirmButton()
    {
        DoClose(confirmCallback);
    }

    public void DoCancelButton()
    {
        DoClose(cancelCallback);
    }

    public void DoSellButton()
    {
        DoClose(sellCallback);
    }

    public void DoResetButton()
    {
        DoClose(resetCallback);
    }

    public void DoGoldButton()
    {
        DoClose(goldCallback);
    }

    public void DoCrystalButton()
    {
        DoClose(crystalCallback);
    }

    /// <summary>
    /// Hides the panel before the callback, so a callback that reopens the dialog leaves it shown;
    /// a null action just closes.
    /// </summary>
    void DoClose(Action callback)
    {
        gameObject.SetActive(false);
        if (callback != null)
        {
            callback();
        }
    }
}
