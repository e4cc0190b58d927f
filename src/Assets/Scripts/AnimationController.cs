/*
 * After PlayAnimation(1), Update moves the object along its local up axis at power units per
 * second.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    public float power = 1f;
    private int key;

    public void PlayAnimation(int key)
    {
        this.key = key;
    }

    void Update()
    {
        if (key == 1)
        {
            transform.Translate(Vector3.up * power * Time.deltaTime);
        }
    }
}
