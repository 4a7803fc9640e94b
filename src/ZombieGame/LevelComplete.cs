using AdsManagerManual;
using DialogueManagerManual;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieGame
{
    /// <summary>
    /// Counts up the end-of-level tally in stages: cash, then bonus, then headshots, then score.
    /// Each stage takes timeToComplete seconds.
    /// </summary>
    public class LevelComplete : MonoBehaviour
    {
        /// <summary>
        /// The cash value.
        /// </summary>
        public float cashValue;
        /// <summary>
        /// The total cash value.
        /// </summary>
        public float totalCashValue;
        /// <summary>
        /// The cash value bonus.
        /// </summary>
        public float cashValueBonus;
        /// <summary>
        /// The total cash value bonus.
        /// </summary>
        public float totalCashValueBonus;
        /// <summary>
        /// The headshot value.
        /// </summary>
        public float headshotValue;
        /// <summary>
        /// The total head S hots.
        /// </summary>
        public float totalHeadSHots;
        /// <summary>
        /// The score value.
        /// </summary>
        public float scoreValue;
        /// <summary>
        /// The total score.
        /// </summary>
        public float totalScore;

        /// <summary>
        /// The is completed.
        /// </summary>
        public bool isCompleted, isBonus, isHeadshots;
        /// <summary>
        /// The is score points.
        /// </summary>
        public bool isScorePoints = true;

        /// <summary>
        /// The cash text.
        /// </summary>
        public Text cashTxt, bonusTxt, headTxt, scoreTxt;

        /// <summary>
        /// The time to complete.
        /// </summary>
        public float timeToComplete = 5;
        /// <summary>
        /// The t.
        /// </summary>
        public float t;

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="levelDataCashReward">Level data cash reward.</param>
        public void setData(int levelDataCashReward, int headShots, int scorePoints)
        {
            // Base cash is the full level reward.
            totalCashValue = levelDataCashReward;
            // With an int overload the maximum is exclusive. For example, a reward of 120 gives a
            // bonus between 40 and 119.
            totalCashValueBonus = Random.Range(levelDataCashReward / 3, levelDataCashReward);

            isCompleted = false;
            // These flags are cleared one at a time as each earlier stage finishes, which
            // sequences the stages.
            isBonus = isHeadshots = isScorePoints = true;

            cashValue = cashValueBonus = headshotValue = scoreValue = 0;

            totalHeadSHots = headShots;
            totalScore = scorePoints;
        }

        /// <summary>
        /// Takes the rest.
        /// </summary>
        public void TakeRest()
        {
            if (DialogueManager.Instance)
            {
                DialogueManager.Instance.showLoading("ZombieMain");
            }
        }

        /// <summary>
        /// Moves the on.
        /// </summary>
        public void MoveOn()
        {
            if (DialogueManager.Instance)
            {
                DialogueManager.Instance.showLoading("ZombieGame");
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (!isCompleted)
            {
                // t runs from 0 to 1 over timeToComplete seconds. It is not reset in setData, so a
                // leftover value from an earlier tally would carry over.
                t += Time.deltaTime / timeToComplete;

                cashValue = Mathf.Lerp(0, totalCashValue, t);

                // Lerp clamps t at 1, so the value always reaches its target and this stage ends.
                if (cashValue >= totalCashValue)
                {
                    cashValue = totalCashValue;
                    t = 0;

                    isCompleted = true;
                    isBonus = false;

                    // Show Ads at the end of the level
                    if (AdsManager.Instance)
                    {
                        // The ad is requested once, when the first stage finishes.
                        AdsManager.Instance.OnLevelCompleted();
                    }

                }

                // The "000" format pads to three digits, for example 7 becomes "$ 007".
                cashTxt.text = "$ " + cashValue.ToString("000");

            }
            else
            {
               
                if (!isBonus)
                {
                    t += Time.deltaTime / timeToComplete;

                    cashValueBonus = Mathf.Lerp(0, totalCashValueBonus, t);

                    if (cashValueBonus >= totalCashValueBonus)
                    {
                        cashValueBonus = totalCashValueBonus;
                        t = 0;

                        isBonus = true;
                        isHeadshots = false;
                    }

                    bonusTxt.text = "$ " + cashValueBonus.ToString("000");
                }
                else
                {
                    if (!isHeadshots)
                    {
                        t += Time.deltaTime / timeToComplete;

                        headshotValue = Mathf.Lerp(0, totalHeadSHots, t);

                        if (headshotValue >= totalHeadSHots)
                        {
                            headshotValue = totalHeadSHots;
                            t = 0;

                            isHeadshots = true;
                            isScorePoints = false;
                        }

                        headTxt.text = headshotValue.ToString("000");
                    }
                    else
                    {
                        if (!isScorePoints)
                        {
                            t += Time.deltaTime / timeToComplete;

                            scoreValue = Mathf.Lerp(0, totalScore, t);

                            if (scoreValue >= totalScore)
                            {
                                scoreValue = totalScore;
                                t = 0;

                                // This is the last stage. After it, Update changes nothing
                                // further.
                                isScorePoints = true;
                            }

                            scoreTxt.text = scoreValue.ToString("000");
                        }
                    }

                }

            }
        }

    }
}
