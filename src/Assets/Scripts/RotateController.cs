/*
 * Spins the RectTransform about Z by power degrees each frame, so speed follows frame rate.
 */
using UnityEngine;

public class RotateController : MonoBehaviour
{
    public float power;
    void Update()
    {
        transform.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, 1.0f), power);
    }
}
