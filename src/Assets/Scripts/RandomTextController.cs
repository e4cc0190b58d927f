/*
 * Shows a pop-up with text and an image that unfolds vertically, waits, folds away and then
 * destroys itself. Init sets the content and restarts the cycle, and Update steps animationCount
 * through 0 (growing), 1 (waiting), 2 (shrinking) and 3 (hidden).
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomTextController : MonoBehaviour
{
    public Image image;
    public Text text;
    public int animationCount = 0;
    public float saveTimer;
    public float timer;
    public Vector3 scale;
    public float power;
    /// <summary>
    /// An empty photoName picks a random sprite from GameController; otherwise a texture is loaded
    /// from Resources, and if none is found the current sprite stays.
    /// </summary>
    public void Init(string t,string photoName) {
        timer = saveTimer;
        if (photoName == "")
        {
            image.sprite = Singleton<GameController>.Instance.sprites[Random.Range(0,Singleton<GameController>.Instance.sprites.Length)];
        }
        else
        {
            Texture2D texture2d = Resources.Load<Texture2D>("miniUnitImage/" + photoName);
            if (texture2d != null)
            {
                image.sprite = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0.5f, 0.5f));
            }
        }
        text.text = t;
        animationCount = 0;
        scale = new Vector3(1, 0, 1);
        transform.localScale = scale;
    }
    void Update () {
        if (animationCount == 0)
        {
            // Height grows by power per second, so power 2 unfolds from 0 to 1 in half a second.
            float n = transform.localScale.y + Time.deltaTime * power;
            scale = new Vector3(1, n, 1);
            transform.localScale = scale;
            if (transform.localScale.y >=1.0f)
            {
                animationCount = 1;
                scale = new Vector3(1, 1, 1);
                transform.localScale = scale;
            }
        }
        else if (animationCount == 2)
        {
            float n = transform.localScale.y - Time.deltaTime * power;
            scale = new Vector3(1, n, 1);
            transform.localScale = scale;
            if (transform.localScale.y <= 0.0f)
            {
                animationCount = 3;
                scale = new Vector3(0, 0, 0);
                transform.localScale = scale;
            }
        }
        // This is a separate if, so the countdown starts in the same frame the growth finishes.
        if (animationCount == 1)
        {
            timer -= Time.deltaTime;
            if (timer <= 0.0f)
            {
                animationCount = 2;
                // The object is removed 2 seconds later, whether or not the shrink has reached
                // zero.
                Destroy(gameObject, 2.0f);
            }
        }
    }
}
