using UnityEngine;
using UnityEngine.UI;
using ZombieGame;

/// <summary>
/// Wave manager.
/// </summary>
public class WaveManager : MonoBehaviour {

	/// <summary>
	/// The enable objects.
	/// </summary>
	public GameObject[] enableObj;

	/// <summary>
	/// The next wave.
	/// </summary>
	public GameObject nextWave;

	/// <summary>
	/// Enemies stay hidden until the player reaches this trigger.
	/// </summary>
	private void Awake()
	{
		foreach(GameObject i in enableObj)
		{
			i.SetActive (false);
		}
	}

	void Start()
	{
		AddIndicator ();
	}

	/// <summary>
	/// Disables the wave.
	/// </summary>
	void disableWave()
	{
		// Hides the following wave and its indicator 0.5 s after start, so only this wave is
		// marked and reachable.
		if (nextWave != null)
		{
			nextWave.SendMessage ("RemoveIndicator",SendMessageOptions.DontRequireReceiver);
			nextWave.SetActive (false);
		}
		CancelInvoke ();
	}

	/// <summary>
	/// Adds the indicator.
	/// </summary>
	private void AddIndicator()
	{
		// Id 0 is passed for every wave.
		GameController.Instance.setIndicator (transform, 0);
		Invoke ("disableWave", 0.5f);
	}

	/// <summary>
	/// Removes the indicator.
	/// </summary>
	private void RemoveIndicator()
	{
		GameController.Instance.removeIndicator (transform);
	}


	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="Other">Other.</param>
	void OnTriggerEnter(Collider Other)
	{
		if (Other.gameObject.tag == "Player") {

			foreach (GameObject i in enableObj) {
				i.SetActive (true);
			}
			GameController.Instance.removeIndicator (transform);

			if (nextWave)
			{
				nextWave.SetActive (true);
				// RequireReceiver logs an error if nextWave has no AddIndicator method. Calling it
				// re-runs disableWave on that wave, which hides its own next wave.
				nextWave.SendMessage ("AddIndicator",SendMessageOptions.RequireReceiver);
			}

			// The trigger is destroyed so it cannot fire twice.
			Destroy (gameObject);
		}
	}
}
