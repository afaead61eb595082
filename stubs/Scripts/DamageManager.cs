// Stand-in for the flight kit's DamageManager: hit points that damage lowers; at 0 or below the
// object is destroyed.
using UnityEngine;

public class DamageManager : MonoBehaviour {

	public int HP = 1000;

	public void ApplyDamage (int damage, GameObject killer) {
		HP -= damage;
		if (HP <= 0) {
			Destroy (gameObject);
		}
	}
}
