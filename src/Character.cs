/*
 * Actor variant that, on every hit, flashes each shimmer and plays a damage clip before the base
 * health logic.
 */
using UnityEngine;

public class Character : Actor {
	[Header("Character")]
	public Shimmer[] shimmers;
	[SerializeField] private AudioClip soundOnDamage;

	public override void Damage(int damage) {
		for (int i = 0; i < shimmers.Length; i++) {
			shimmers[i].FlashOnDamage();
		}

		this.soundPlayer.PlayClipOneShot(soundOnDamage, basePitch: 1f, pitchVariation: 0.1f);

		// Base call comes last, so the flash and sound also happen on the killing blow.
		base.Damage(damage);
	}

	public void SetShimmersActive(bool active) {
		for (int i = 0; i < shimmers.Length; i++) {
			shimmers[i].gameObject.SetActive(active);
		}
	}
}
