/*
 * Breaks a block in up to two stages when WreckingBall hits it. A hit with relative speed above 14
 * destroys it at once. A first hit above 9 swaps in the sprite loaded from Resources, and a second
 * such hit destroys it. Destroying starts the explosion emitter and disables the renderer and the
 * collider.
 */
using UnityEngine;

[System.Serializable]
public class BetoniHarkkoExplodingScript : MonoBehaviour {

	public LapTimeManagerScript LapTimeManager;
	public bool ItemIsDestroyed;
	public GameObject WreckingBall;
	public ParticleEmitter Explosion;
	Sprite Sprite2;
	private SpriteRenderer spriteRenderer;
	public bool Phase1;
	public bool Phase2;

	void Awake () {
		LapTimeManager = (LapTimeManagerScript)GameObject.Find ("LapTimeManager").GetComponent (typeof(LapTimeManagerScript));
		Sprite2 = (Sprite) Resources.Load ("BetoniHarkko2B", typeof(Sprite));
		spriteRenderer = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));
	}

	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject == WreckingBall) {
			// Example: a hit at 10 sets Phase1 and swaps the sprite, then a hit at 12 sets Phase2
			// and destroys. A single hit at 15 sets both flags. Hits at 9 or less do nothing.
			if (other.relativeVelocity.magnitude > 14) {
				Phase1 = true;
				Phase2 = true;
				// ItemIsDestroyed keeps the explosion and the disabling from running a second
				// time.
				if (!ItemIsDestroyed) {
					Explosion.emit = true;
					transform.renderer.enabled = false;
					transform.collider2D.enabled = false;
					ItemIsDestroyed = true;
				}
			} else if (other.relativeVelocity.magnitude > 9) {
				if (!Phase1) {
					Phase1 = true;
					spriteRenderer.sprite = Sprite2;
				} else if (!Phase2) {
					Phase2 = true;
					if (!ItemIsDestroyed) {
						Explosion.emit = true;
						transform.renderer.enabled = false;
						transform.collider2D.enabled = false;
						ItemIsDestroyed = true;
					}
				}
			}
		}
	}


}
