/*
 * Animates a dialog box in, fills its title and text, and when the accept button is pressed
 * animates the box out and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DialogueManagerManual.Dialogues
{
    public class DialogueBox : MonoBehaviour
    {
        //Components
        public Text titleTxt;
        public Text descTxt;
        public Button acceptBtn;
        
        public RectTransform myBox;

        void OnEnable()
        {
            // OnEnable runs when the active prefab is instantiated, so each new box starts at
            // scale 1.5 and shrinks to 1 over half a second.
            myBox.GetComponent<RectTransform>().localScale = new Vector3(1.5f, 1.5f, 1.5f);
            LeanTween.scale(myBox.GetComponent<RectTransform>(),new Vector3(1f,1f,1f), 0.5f).setEaseInBounce();
        }

        public void ShowDialogueBox( string _title, string _description)
        {
            //Set Title and description
            titleTxt.text = _title;
            descTxt.text = _description;

            // Clearing first keeps a single Accept listener if ShowDialogueBox is called again on
            // the same box.
            acceptBtn.onClick.RemoveAllListeners();
            acceptBtn.onClick.AddListener(() =>
            {
                Accept();
            
            });
        }

        public void Accept()
        {
            // The box is destroyed only after the half-second grow-out finishes.
            LeanTween.scale(myBox.GetComponent<RectTransform>(), new Vector3(1.5f, 1.5f, 1.5f), 0.5f).setEaseInBounce().setOnComplete(()=> {
                Destroy(gameObject);
            });
        }
    }

}
