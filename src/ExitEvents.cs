using UnityEngine;


/// <summary>
/// Клас который содержит инпут события для Exit
/// </summary>
public class ExitEvents : MonoBehaviour {
	/// <summary>
	/// Every method forwards to exit, so it must be assigned.
	/// </summary>
	public Exit exit;


	#region Public Methods

	public void open () {
		exit.open();
	}

	public void touchableEnable () {
		exit.touchableEnable();
	}

	public void touchableDisable () {
		exit.touchableDisable();
	}

	#endregion
}
