/*
 * Raises the static addLife event from OnDestroy, so any destruction of this object counts.
 */
using UnityEngine;

public class ExtraLife : MonoBehaviour {
	public static event addLifeHandler addLife;
	public delegate void addLifeHandler();

	private void OnDestroy() {
		if (addLife != null) {
			addLife();
		}
	}
}
