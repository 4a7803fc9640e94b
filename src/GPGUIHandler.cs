/*
 * Shows Google Play Games sign-in state, player name, avatar and score in Unity UI.
 * playerConnected is subscribed to GPGSHandler.connectionStatus while enabled, so that event
 * drives the texts. Start asks GPGSHandler.Instance to connect and schedules an event-data refresh
 * three seconds later. The public methods open leaderboard or achievement screens, or reconnect.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public class GPGUIHandler : MonoBehaviour {

    public Image profileImg;
    public Text profileName;
    public Text statusText;
    public Text scorPoints;
    /// <summary>
    /// Set only by playerConnected; OpenProfile reads it to choose between the leaderboard and
    /// reconnecting.
    /// </summary>
    public bool isSuccessfullyConnected = false;



    private void OnEnable()
    {
        GPGSHandler.connectionStatus += playerConnected;
    }

    private void OnDisable()
    {
        GPGSHandler.connectionStatus -= playerConnected;
    }

    // Use this for initialization
    void Start () {


        if (GPGSHandler.Instance)
        {
            GPGSHandler.Instance.Connect();
            // Invoke finds updateData by name, so renaming it silently stops this delayed refresh.
            Invoke("updateData",3);
            scorPoints.text = "Offline Score: " + GPGSHandler.Instance.getTotalScorePoints().ToString();
        }

        // Runs even after Connect, so the UI reads disconnected until the callback reports
        // success.
        statusText.text = "Disconnected" ;
        profileName.text = string.Empty;

    }

    void updateData()
    {
        GPGSHandler.Instance.updateEventData();
    }


    void playerConnected(bool isSuccess)
    {
        if (isSuccess)
        {
            // Crops an 80 by 80 area of the local user's image, centred pivot.
            profileImg.overrideSprite = Sprite.Create(Social.localUser.image, new Rect(0, 0, 80, 80), new Vector2(.5f, .5f)); // Get the player image and display it in the Image box
            profileName.text = GPGSHandler.Instance.gpgsDataRecorder.PlayerName;
            statusText.text = "Connected"; // Update the status text
            scorPoints.text = "Online Score: " + GPGSHandler.Instance.getTotalScorePoints().ToString();

        }
        else
        {
            scorPoints.text = "Offline Score: " + GPGSHandler.Instance.getTotalScorePoints().ToString();
            statusText.text = "Disconnected";
            profileName.text = string.Empty;
        }
        isSuccessfullyConnected = isSuccess;
    }


    public void showLeaderBoardUI()
    {
        if (GPGSHandler.Instance)
        {
            GPGSHandler.Instance.ShowLeaderBoardUi();
        }



    }

    public void showAchievementUI()
    {
        if (GPGSHandler.Instance)
        {
            GPGSHandler.Instance.ShowAchievementsUi();
        }

    }

    public void OpenProfile()
    {
        if (!GPGSHandler.Instance)
        {
            return;
        }
        if (isSuccessfullyConnected)
        {
            showLeaderBoardUI();
        }
        else
        {
            GPGSHandler.Instance.Connect();
        }

        // Runs in both branches, including right after a reconnect attempt.
        GPGSHandler.Instance.updateEventData();
  
    }

}
