/*
 * Animates an experience bar after an experience gain, counting the text and fill up frame by
 * frame and showing a level-up popup with particles when the bar reaches its maximum. ShowExpPopUp
 * reads the player's saved level and exp, calls CalculateMultiLevelUp to precompute how many level
 * thresholds the gain crosses and where it ends, then sets isPlay so Update runs the animation.
 * Update takes a multi-level path when at least one level-up was counted and a single-level path
 * otherwise. The threshold for a level is the level times 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpPopUpController : MonoBehaviour {
    public Image expFill;
    public Text expText, expPlusText;

    private float targetExp, currentExp, maxExp;
    private bool isPlay;
    private float playTime;
    public float forNoLerpTimer;
    private int currentLevel;
    /// <summary>
    /// moreLevelUpCount counts down as level-ups are shown, while saveMoreLevelUpCount keeps the
    /// starting count to choose the path and scale the speed.
    /// </summary>
    private int moreLevelUpCount, saveMoreLevelUpCount;
    /// <summary>
    /// saveMoreExpUpCount holds the gained exp and sets the single-level acceleration; finalExp is
    /// what is left after all thresholds are subtracted.
    /// </summary>
    private float saveMoreExpUpCount, finalExp;
    private int finalLevel;

    private GameObject lastLevelUpGameObject, lastLevelUpParticleGameObject;

    private void Update()
    {
        if(isPlay)
        {
            // playTime starts at 4 seconds and caps how long each path animates.
            playTime -= Time.deltaTime;
            if (saveMoreLevelUpCount > 0)
            {
                // Random.Range with ints excludes the maximum, so about one frame in three plays
                // one of four loading sounds.
                if (Random.Range(0, 3) == 0)
                {
                    GameController.Instance.PlaySoundEffect("Loading0" + Random.Range(1, 5));
                }
                // The speed grows every frame, faster with more pending level-ups; with 2 pending
                // it grows by deltaTime times 8.
                forNoLerpTimer += Time.deltaTime * 2 * (saveMoreLevelUpCount * 2);

                // On the last level the bar stops advancing once it reaches finalExp.
                if (moreLevelUpCount > 0 || currentExp < finalExp)
                {
                    currentExp += Time.deltaTime * forNoLerpTimer;
                }

                // The percentage is computed from the formatted values parsed back to float.
                expText.text = GameController.Instance.ConvertStringN0(currentExp) + "/" + GameController.Instance.ConvertStringN0(maxExp) + " (" + GameController.Instance.ConvertStringN0((float.Parse(GameController.Instance.ConvertStringN0(currentExp)) / float.Parse(GameController.Instance.ConvertStringN0(maxExp))) * 100) + "%)";
                expFill.fillAmount = float.Parse(GameController.Instance.ConvertStringN1(currentExp)) / float.Parse(GameController.Instance.ConvertStringN1(maxExp));

                // Ends only when time is up and no level-ups remain, then snaps to finalExp.
                if (playTime <= 0.0f && (moreLevelUpCount) <= 0)
                {
                    isPlay = false;
                    currentExp = finalExp;
                    expText.text = GameController.Instance.ConvertStringN0(currentExp) + "/" + GameController.Instance.ConvertStringN0(maxExp) + " (" + GameController.Instance.ConvertStringN0((float.Parse(GameController.Instance.ConvertStringN0(currentExp)) / float.Parse(GameController.Instance.ConvertStringN0(maxExp))) * 100) + "%)";
                    expFill.fillAmount = float.Parse(GameController.Instance.ConvertStringN1(currentExp)) / float.Parse(GameController.Instance.ConvertStringN1(maxExp));

                    if (finalExp >= maxExp)
                    {
                        LevelUpPopUp(finalLevel);
                        return;
                    }
                }
                else if (currentExp > maxExp || playTime <= 0.0f)
                {
                    if (moreLevelUpCount > 0)
                    {
                        currentExp = 0.0f;
                        maxExp += 10;
                        moreLevelUpCount--;
                        // Post-increment passes the level before it is raised.
                        LevelUpPopUp(currentLevel++);
                        return;
                    }
                }
            }
            else
            {
                if (UnityEngine.Random.Range(0, 3) == 0)
                {
                    GameController.Instance.PlaySoundEffect("Loading0" + UnityEngine.Random.Range(1, 5));
                }
                // Acceleration scales with the gained exp, so larger gains fill faster.
                forNoLerpTimer += Time.deltaTime * saveMoreExpUpCount;
                currentExp += Time.deltaTime / 1.4f * forNoLerpTimer;
                expText.text = GameController.Instance.ConvertStringN0(currentExp) + "/" + GameController.Instance.ConvertStringN0(maxExp) + " (" + GameController.Instance.ConvertStringN0((float.Parse(GameController.Instance.ConvertStringN0(currentExp)) / float.Parse(GameController.Instance.ConvertStringN0(maxExp))) * 100) + "%)";
                expFill.fillAmount = float.Parse(GameController.Instance.ConvertStringN1(currentExp)) / float.Parse(GameController.Instance.ConvertStringN1(maxExp));
                if (playTime <= 0.0f || currentExp > targetExp)
                {
                    isPlay = false;
                    currentExp = targetExp;

                    // Covers a gain that lands exactly on the threshold: level 2 with 15 exp
                    // gaining 5 reaches 20 of 20 and shows the popup.
                    if (currentExp >= maxExp)
                    {
                        LevelUpPopUp(currentLevel++);
                    }
                }
            }
        }
    }

    public void ShowExpPopUp(PlayerController target, int exp)
    {
        // Reset first because CalculateMultiLevelUp only increments moreLevelUpCount.
        moreLevelUpCount = 0; saveMoreLevelUpCount = 0;
        currentLevel = target.saveCharacterDataVO.level;
        currentExp = target.saveCharacterDataVO.exp;
        // Must follow the currentExp assignment, which it reads.
        CalculateMultiLevelUp(target, exp);
        targetExp = currentExp + exp;
        maxExp = target.saveCharacterDataVO.level * 10;
        expPlusText.text = "+" + GameController.Instance.ConvertStringN0(exp);
        expText.text = GameController.Instance.ConvertStringN0(currentExp) + "/" + GameController.Instance.ConvertStringN0(maxExp) + " (" + GameController.Instance.ConvertStringN0((float.Parse(GameController.Instance.ConvertStringN0(currentExp)) / float.Parse(GameController.Instance.ConvertStringN0(maxExp))) * 100) + "%)";
        expFill.fillAmount = float.Parse(GameController.Instance.ConvertStringN0(currentExp)) / float.Parse(GameController.Instance.ConvertStringN0(maxExp));
        // Resetting forNoLerpTimer restarts the acceleration from zero.
        playTime = 4;
        forNoLerpTimer = 0;
        isPlay = true;
    }

    /// <summary>
    /// Example: level 3 with 25 exp gaining 20 gives 45, which exceeds 30, so 30 is subtracted,
    /// leaving 15 below 40; the result is one level-up, finalExp 15 and finalLevel 4.
    /// </summary>
    private void CalculateMultiLevelUp(PlayerController target, int exp)
    {
        float alrdyUsedExp = currentExp + exp;
        saveMoreExpUpCount = exp;
        int startLevel = target.saveCharacterDataVO.level;
        Debug.Log("<color=#E3E7C1>Gained Exp:</color> " + exp);
        // The guard is strict while the loop test is not, so a total exactly equal to the
        // threshold counts no level-up.
        if (alrdyUsedExp > (10 * startLevel))
        {
            Debug.Log("<color=#E0FF00>Multi-Level up!</color>");
            while (alrdyUsedExp >= (10 * startLevel))
            {
                alrdyUsedExp -= (10 * startLevel);
                moreLevelUpCount++;
                startLevel++;
                Debug.Log("<color=#E0FF00>Multi-Level up count:</color> " + moreLevelUpCount);
            }
        }
        finalExp = alrdyUsedExp;
        Debug.Log("<color=#E3E7C1>Final Exp:</color> " + finalExp);
        finalLevel = startLevel;
        Debug.Log("<color=#E3E7C1>Final Level:</color> " + finalLevel);
        saveMoreLevelUpCount = moreLevelUpCount;
        Debug.Log("<color=#E3E7C1>Final more level up:</color> " + saveMoreLevelUpCount);
    }

    /// <summary>
    /// Destroys any previous popup and particles first, so at most one pair from this controller
    /// stays on screen.
    /// </summary>
    public void LevelUpPopUp(int currentLevel)
    {
        GameController.Instance.PlaySoundEffect("LevelUp01");
        if (lastLevelUpGameObject != null)
        {
            Destroy(lastLevelUpGameObject);
        }
        if (lastLevelUpParticleGameObject != null)
        {
            Destroy(lastLevelUpParticleGameObject);
        }
        lastLevelUpGameObject = Instantiate(GameController.Instance.levelUpPopUpPrefab, GameController.Instance.mainCanvasTransform);
        // Each new object is destroyed after 8 seconds; Unity's null check then treats the stored
        // reference as null.
        Destroy(lastLevelUpGameObject, 8);
        lastLevelUpParticleGameObject = Instantiate(GameController.Instance.levelUpParticlePrefab);
        Destroy(lastLevelUpParticleGameObject, 8);
    }
}
