/*
 * Drives the level-failed panel's count-up display. setData stores a random bonus, the head-shot
 * count and the score. Update then animates three counters in turn: bonus, head shots, score. Each
 * counter takes timeToComplete seconds, and the flags isCompleted, isHeadshots and isScorePoints
 * chain the stages while sharing one timer t. The ads manager is told once, when the bonus stage
 * finishes.
 */
using AdsManagerManual;
using DialogueManagerManual;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieGame
{
    public class LevelFailed : MonoBehaviour
    {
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
        public bool isCompleted, isHeadshots;
        /// <summary>
        /// The is score points.
        /// </summary>
        public bool isScorePoints = true;


        /// <summary>
        /// The cash text.
        /// </summary>
        public Text bonusTxt, headTxt, scoreTxt;

        /// <summary>
        /// The time to complete.
        /// </summary>
        public float timeToComplete = 5;
        /// <summary>
        /// The t.
        /// </summary>
        public float t;


        public void setData(int levelDataCashReward, int headShots, int scorePoints)
        {
            // With int arguments the upper bound is excluded and the integer division floors. A
            // reward of 120 gives a bonus from 40 to 119.
            totalCashValueBonus = Random.Range(levelDataCashReward / 3, levelDataCashReward);

            isCompleted = false;
            // Both flags start true so the head-shot and score stages stay idle until the bonus
            // stage clears them in turn.
            isHeadshots = isScorePoints = true;

            cashValueBonus = headshotValue = scoreValue = 0;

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
           if(!isCompleted)
            {
                // t reaches 1 after timeToComplete seconds. With 5, a 0.02 s frame adds 0.004.
                t += Time.deltaTime / timeToComplete;

                cashValueBonus = Mathf.Lerp(0, totalCashValueBonus, t);

                // Lerp clamps t at 1, so the counter lands exactly on the total and this test
                // fires. A total of 0 finishes on the first frame.
                if (cashValueBonus >= totalCashValueBonus)
                {
                    cashValueBonus = totalCashValueBonus;
                    // Resetting the shared timer lets the next stage count from zero.
                    t = 0;

                    isCompleted = true;
                    isHeadshots = false;

                    if (AdsManager.Instance)
                    {
                        AdsManager.Instance.OnLevelFailed();
                    }
                }

                // "000" rounds and pads, so 47.6 shows as "048".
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

                            // With every flag now true, Update changes nothing more until setData
                            // runs again.
                            isScorePoints = true;
                        }

                        scoreTxt.text = scoreValue.ToString("000");
                    }
                }
            }
        }
    }
}
