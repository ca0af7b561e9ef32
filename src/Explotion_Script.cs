using UnityEngine;

public class Explotion_Script : MonoBehaviour {

	/// <summary>
	/// The bomb is disabled rather than destroyed because other collections still hold references
	/// to it.
	/// </summary>
	void Self_remove() {
		//бомба взорвалась для оптимизации объект отключается, так как нам не нужно удалять на постоянку бомбу да и нельзя тк обхъект в других словарях
		gameObject.SetActive (false);
	}
}
