/*
 * Shows and advances the player's XP level and progress bar, storing both through the base's
 * PLAYER_CURRENT_XP values. Each AddXPProgress call adds xpFillValue to the progress. When the
 * progress reaches 1, the level rises by one and progress resets to zero.
 */
using LorneVex;
using UnityEngine;
using DG.Tweening;

namespace LorneVex
{
    [DevClassHeaderAttribute("XP Manager", true, "icon_v2", false, "")]
    public class XPManager : XPHandler
    {
        public static XPManager xpInstance;
        public int currentXP;
        public float currentXPProgress;
        public float tweenDuration = 0.5f;
        public float xpFillValue = 0.0001f;

        private void Start()
        {
            InitPlayerXP();
        }

        private void InitPlayerXP()
        {
            xpInstance = this;
            currentXP = PLAYER_CURRENT_XP;
            currentXPProgress = PLAYER_CURRENT_XP_PROGRESS;
            xpText.text = currentXP.ToString();
            xpIncrementBar.fillAmount = currentXPProgress;
        }

        private void AddXPLevel()
        {
            currentXP += 1;
            SetXPValue();
        }

        private void SetXPValue()
        {
            PLAYER_CURRENT_XP = currentXP;
            xpText.text = currentXP + "\n Lvl";
        }

        private void SetWeightProgress()
        {
            PLAYER_CURRENT_XP_PROGRESS = currentXPProgress;
            xpIncrementBar.DOFillAmount(currentXPProgress, tweenDuration);
        }

        public void AddXPProgress()
        {
            // A stored level of 98 can still reach 99, but at 99 or above calls do nothing. With
            // the default 0.0001 step, one level takes about ten thousand calls.
            if (PLAYER_CURRENT_XP <= 98)
            {
                currentXPProgress += xpFillValue;
                if (currentXPProgress >= 1)
                {
                    AddXPLevel();
                    currentXPProgress = 0f;
                }

                SetWeightProgress();
            }
        }
    }
}
