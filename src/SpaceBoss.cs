using UnityEngine;

/// <summary>
/// Fires its children's weapons as an enemy's once canAttack (set by its child's script) is true.
/// </summary>
public class SpaceBoss : MonoBehaviour {

	public bool canAttack;

	void Update () {
		if (canAttack) {
			foreach(WeaponScript weapon in GetComponentsInChildren<WeaponScript>()) {
				if (weapon.enabled && weapon.CanAttack) {
					weapon.Attack(true);
				}
			}
		}
	}
}
