/*
 * Wins the level the first time a Player-tagged collider enters this trigger. It hides the
 * trigger, makes the Rigidbody two parents above the collider kinematic so the bus stops, then
 * asks GameplayScript to show the complete dialog.
 */
using UnityEngine;

public class PassengerEndPositionFinal : MonoBehaviour {
	bool complete;
	// Use this for initialization
	void Start () {
		complete = false;
	}

	void OnTriggerEnter (Collider other)
	{

		if(other.GetComponentInChildren<Collider>().tag.Equals("Player") && !complete)
		{

            gameObject.SetActive(false);
            other.transform.parent.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            FindObjectOfType<GameplayScript> ().HideGameButtons ();
			showGameComplete ();
			complete = true;

		}

	}

	void showGameComplete ()
	{

		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
		
	}
}
