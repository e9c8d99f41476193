/*
 * Carries three independent strings, all starting empty, with no joining or checking. FilePath
 * gets and sets the directory field, not a full path to the file.
 */
namespace RPM2_ViewModel
{
	public class PersFileInfo
	{
		private string _root;
		private string _directory;
		private string _filename;

		public PersFileInfo()
		{
			_root = string.Empty;
			_directory = string.Empty;
			_filename = string.Empty;
		}

		public string RootDir
		{
			get { return _root; }
			set { _root = value; }
		}

		public string FilePath
		{
			get { return _directory; }
			set { _directory = value; }
		}

		public string FileName
		{
			get { return _filename; }
			set { _filename = value; }
		}
	}
}
