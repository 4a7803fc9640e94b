using UnityEngine;

public class waitAndDestroy : MonoBehaviour {

	public float waitTime=5f;

	// Use this for initialization
	void Start () {
		// Scheduled once at Start; changing waitTime after Start has no effect.
		Destroy (this.gameObject, waitTime);
	}
}
