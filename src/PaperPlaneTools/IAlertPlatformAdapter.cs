 using System;

namespace PaperPlaneTools
{
	/// <summary>
	/// One adapter per alert: SetOnDismiss registers the callback and Dismiss closes it from code.
	/// </summary>
	public interface IAlertPlatformAdapter
	{
		/// <summary>
		/// Sets the action to be called when this alert is dismissed.
		/// </summary>
		/// <param name="action">The action to set.</param>
		void SetOnDismiss(Action action);

		/// <summary>
		/// Shows the alert in the platform specific manner.
		/// </summary>
		/// <param name="alert">The alert to show.</param>
		void Show(Alert alert);

		/// <summary>
		/// Dissmisses this alert.
		/// </summary>
		void Dismiss();

        /// <summary>
        /// Handles a particular actionName within the platform.
        /// </summary>
        /// <param name="name">The name of the event to hanlde.</param>
        /// <param name="value">Value.</param>
        void HandleEvent(string name, string value);
    }
}
