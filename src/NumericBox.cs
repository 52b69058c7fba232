using UnityEngine;

/// <summary>
/// Box of the formula lock: a tap turns it to the next symbol of alfabet, shows it on label if
/// given, then runs its events (the lock's check).
/// </summary>
public class NumericBox : EventListener {
	public string[] alfabet;
	public string currentAlfabet;
	public UILabel label;

	void OnTouchUp () {
		// A symbol not in alfabet (e.g. empty at the start) is followed by the first one.
		currentAlfabet = alfabet[(System.Array.IndexOf (alfabet, currentAlfabet) + 1) % alfabet.Length];
		if (label != null) {
			label.text = currentAlfabet;
		}
		executeEvents ();
	}
}
