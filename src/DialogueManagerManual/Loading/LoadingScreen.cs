/*
 * Starts an asynchronous scene load and, each frame, copies its progress onto a fill bar and a
 * percentage text. When the "ZombieGame" scene is loading, it asks the ads manager for its
 * loading-screen ad once progress passes halfway.
 */
using AdsManagerManual;
using UnityEngine;
using UnityEngine.UI;

namespace DialogueManagerManual.Loading
{
    public class LoadingScreen : MonoBehaviour
    {
        public Text pecentage;
        public Image loadingBar;

        AsyncOperation asyOperation;

        bool showAds;

        public void LoadScene(string sceneName)
        {
            asyOperation = Application.LoadLevelAsync(sceneName);

            if (sceneName.Equals("ZombieGame"))
            {
                showAds = true;
            }

        }

        // Update is called once per frame
        void Update()
        {
            if (asyOperation != null)
            {
                if (asyOperation.progress > 0)
                {
                    loadingBar.fillAmount = asyOperation.progress;
                    // Progress is 0 to 1, so 0.45 shows as "45 %". The "00" format pads small
                    // values, so 0.05 shows as "05 %".
                    pecentage.text = (asyOperation.progress * 100).ToString("00") + " %";

                    if (showAds)
                    {
                        if (asyOperation.progress > 0.5f)
                        {
                            // The flag is cleared before the call, so the ad is requested at most
                            // once per load, even when no AdsManager exists.
                            showAds = false;
                            if (AdsManager.Instance)
                            {
                                AdsManager.Instance.OnLoadingScreen();
                            }
                        }
                    }

                }
            }
        }
    }
}
