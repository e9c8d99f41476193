using System.ComponentModel;

namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// One voice annunciation clip of a VA configuration: its 1-based position, its file name
    /// (e.g. "HELLO.ILBC"), the folders holding it and whether it is ticked for programming.
    /// Views bind to it, so every setter notifies.
    /// </summary>
    public class VoiceDataProgramInfo : INotifyPropertyChanged
    {
        private int _index;
        private string _name;
        private bool _isChecked;
        private string _filePath;
        private string _ilbcSourceFilePath;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Index { get { return _index; } set { _index = value; OnPropertyChanged("Index"); } }

        public string Name { get { return _name; } set { _name = value; OnPropertyChanged("Name"); } }

        public bool IsChecked { get { return _isChecked; } set { _isChecked = value; OnPropertyChanged("IsChecked"); } }

        /// <summary>Folder the clip is staged in for programming.</summary>
        public string FilePath { get { return _filePath; } set { _filePath = value; OnPropertyChanged("FilePath"); } }

        /// <summary>Folder the clip's .ILBC (or .WAV) source sits in.</summary>
        public string IlbcSourceFilePath { get { return _ilbcSourceFilePath; } set { _ilbcSourceFilePath = value; OnPropertyChanged("IlbcSourceFilePath"); } }

        /// <summary>The clip's file name within FilePath; the clip is stored under its Name.</summary>
        public string strFileName { get { return _name; } }

        /// <summary>The clip's file name; the personality comparer shows it as "VA Filename".</summary>
        public override string ToString()
        {
            return _name;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
