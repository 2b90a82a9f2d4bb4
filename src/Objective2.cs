/*
 * Shows a message object when a Vehicle enters this trigger; btnOn2 hides it again.
 */
using UnityEngine;

public class Objective2 : MonoBehaviour {
	public GameObject obj;
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Vehicle") {
			obj.SetActive(true);
				}
	}

	public void btnOn2()
	{
		obj.SetActive (false);
	}
}
