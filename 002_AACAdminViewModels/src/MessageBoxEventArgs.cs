using System;
using System.Windows;

namespace AACAdmin.ViewModels
{
	/// <summary>
	/// Carries a message-box request from a view model to the view; the view shows the box and
	/// writes the chosen button back into Result.
	/// </summary>
	public sealed class MessageBoxEventArgs : EventArgs
	{
		MessageBoxResult result;
		string message;
		MessageBoxImage image;
		MessageBoxButton buttons;

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageBoxEventArgs"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="buttons">The buttons.</param>
		/// <param name="image">The image.</param>
		public MessageBoxEventArgs(string message, MessageBoxButton buttons, MessageBoxImage image)
		{
			this.message = message;
			this.buttons = buttons;
			this.image = image;
		}

		/// <summary>
		/// Gets the buttons.
		/// </summary>
		public MessageBoxButton Buttons { get { return buttons; } }
		/// <summary>
		/// Gets the image.
		/// </summary>
		public MessageBoxImage Image { get { return image; } }
		/// <summary>
		/// Gets the message.
		/// </summary>
		public string Message { get { return message; } }
		/// <summary>
		/// Gets or sets the result.
		/// </summary>
		public MessageBoxResult Result
		{
			// Defaults to MessageBoxResult.None until the handler sets it, so callers must not
			// read it before the event returns.
			get { return result; }
			set { result = value; }
		}

	}
}
