/*
 * Animates a loading label with zero to three trailing dots, one step every 0.4 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class SavingController : MonoBehaviour
{
    int count;
    float savingTimer;
    public Text savingText;

    void Update()
    {
        savingTimer -= Time.deltaTime;
        if (savingTimer <= 0.0f)
        {
            savingTimer = 0.4f;
            // count rises before the checks, so it runs 1, 2, 3, is reset to -1, and the next step
            // lands on 0 with no dots.
            count++;
            if (count == 0)
            {
                savingText.text = "Loading";
            }
            else if (count == 1)
            {
                savingText.text = "Loading.";
            }
            else if (count == 2)
            {
                savingText.text = "Loading..";
            }
            else if (count == 3)
            {
                count = -1;
                savingText.text = "Loading...";
            }
        }
    }
}
