using UnityEngine;

public class Rocket : MonoBehaviour {
    public GameObject target;

	// Flies to the target set by Weapons.Active_Weapons; HP or Training removes it on the hit.
	void Update () {
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * 20);
	}
}
