/*
 * Keeps one persistent DialogueManager that spawns dialog boxes and loading screens as children of
 * CanvasObj. CanvasObj must be set through setCanvasParent first, which AdsManager.Start and
 * GameInitializer do; otherwise both spawn methods fail when parenting.
 */
using DialogueManagerManual.Dialogues;
using DialogueManagerManual.Loading;
using UnityEngine;

namespace DialogueManagerManual
{
    public class DialogueManager : MonoBehaviour
    {
        //Singleton
        #region Singleton
        protected static DialogueManager _instance = null;
        /// <summary>
        /// Finds the instance lazily; returns null if none is in the loaded scenes.
        /// </summary>
        public static DialogueManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType(typeof(DialogueManager)) as DialogueManager;
                }
                return _instance;
            }
        }
        #endregion

        //Prefabs Component
        public GameObject dialogueBoxPrefab;
        public GameObject CanvasObj;

        public GameObject loadingPrefab;

        /// <summary>
        /// Each call replaces the parent, so the last caller decides where later dialogs and
        /// loading screens appear.
        /// </summary>
        public void setCanvasParent( GameObject go)
        {
            CanvasObj = go;
        }

        void OnEnable()
        {
            //Singleton
            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                if (_instance != this)
                    Destroy(gameObject);
            }
        }

        public void ShowDialogueBox(string _title , string _description , string _btnText = "OK" , string _btnAction = "Accept")
        {
            GameObject go = Instantiate(dialogueBoxPrefab);
            // worldPositionStays false keeps the prefab's own layout inside the canvas.
            go.transform.SetParent(CanvasObj.transform, false);

            go.GetComponent<DialogueBox>().ShowDialogueBox(_title, _description);
        }

        public void showLoading( string sceneName)
        {
            GameObject g = Instantiate(loadingPrefab);
            g.transform.SetParent(CanvasObj.transform, false);
            // The spawned LoadingScreen is handed sceneName to load.
            g.GetComponent<LoadingScreen>().LoadScene(sceneName);
        }
       
    }
}
