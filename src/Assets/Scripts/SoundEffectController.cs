/*
 * Each handler plays one fixed, named sound effect through the shared GameController, so
 * GameController.Instance must exist when a button fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundEffectController : MonoBehaviour
{
    public void SFXButtonPressed()
    {
        GameController.Instance.PlaySoundEffect("ButtonPressed");
    }

    public void SFXCloseButtonPressed()
    {
        GameController.Instance.PlaySoundEffect("CloseButtonPressed");
    }

    public void SFXStatusUpgradeButtonPressed()
    {
        GameController.Instance.PlaySoundEffect("StatusUpgrade");
    }

    public void SFXGearEquipButtonPressed()
    {
        GameController.Instance.PlaySoundEffect("GearEquip");
    }
}
