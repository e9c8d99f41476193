/*
 * Internal contract for reading, querying, writing and loading code into radios. Each action has
 * three overloads, taking indexes, names or no arguments, and progress is raised through
 * RadioEventProgress.
 */
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    interface IRadioOperations
    {

        void ReadRadio(int[] index, string[] selectedpers);
        void ReadRadio();
        void ReadRadio(string[] radioNames, string[] selectedpers);
        void GetRadioInfo(int[] index);
        void GetRadioInfo();
        void GetRadioInfo(string[] radioNames);
        void WriteRadio(int[] index);
        void WriteRadio();
        void WriteRadio(string[] radioNames);
        void LoadCode(int[] index);
        void LoadCode();
        void LoadCode(string[] radioNames);
        event ProgressDelegate RadioEventProgress;

    }

}
