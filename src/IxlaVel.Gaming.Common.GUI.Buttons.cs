/*
 * Carries the pressed button's game object as notification data.
 */
namespace IxlaVel.Gaming.Common.GUI.Buttons {
	public class ButtonEventArgs : System.EventArgs {
		public UnityEngine.GameObject Container;
	}
}
