/*
 * Optionally wipes PlayerPrefs, including the ads purchase flag, then points dialogs at canvasObj
 * and after five seconds opens the loading screen for ZombieMain.
 */
using DialogueManagerManual;
using UnityEngine;

public class GameInitializer : MonoBehaviour
{
    public GameObject canvasObj;
    public bool ClearPrefsData; //Clean PlayerPrefs if is on true

    void Awake()
    {
        if (ClearPrefsData)
        {
            print("PlayerPrefs Deleted");
            PlayerPrefs.DeleteAll();
        }

        DialogueManager.Instance.setCanvasParent(canvasObj);
        Invoke("loadLevel", 5.0f);
    }

    void loadLevel()
    {
        DialogueManager.Instance.showLoading("ZombieMain");
        CancelInvoke();
    }
}
