namespace AACAdmin.ViewModels
{
	using System;

	/// <summary>
	/// A class that provides event arguments for file dialog events
	/// </summary>
	public sealed class FileDialogEventArgs : EventArgs
	{
		#region -- Constructor --

		/// <summary>
		/// Initializes a new instance of the <see cref="FileDialogEventArgs" /> class.
		/// </summary>
		/// <param name="title">The title.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="defaultExtension">The default extension.</param>
		/// <param name="filter">The filter.</param>
		/// <param name="initialDirectory">The initial directory.</param>
		public FileDialogEventArgs(string title, string fileName, string defaultExtension, string filter, string initialDirectory)
		{
			// Dialog inputs are fixed at construction; only RetFileName is written by the handler.
			this.Title = title;
			this.FileName = fileName;
			this.DefaultExtension = defaultExtension;
			this.Filter = filter;
			// RetFileName is left null here, so a null after raising the event means the handler
			// set no file.
			this.InitialDirectory = initialDirectory;
		}
		#endregion

		#region -- Properties --

		/// <summary>
		/// Gets the title.
		/// </summary>
		public string Title { get; private set; }

		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		public string FileName { get; private set; }

		/// <summary>
		/// Gets the default extension.
		/// </summary>
		public string DefaultExtension { get; private set; }

		/// <summary>
		/// Gets the filter.
		/// </summary>
		public string Filter { get; private set; }

		/// <summary>
		/// Gets the initial directory.
		/// </summary>
		public string InitialDirectory { get; private set; }

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		public string RetFileName { get; set; }
		#endregion
	}
}
