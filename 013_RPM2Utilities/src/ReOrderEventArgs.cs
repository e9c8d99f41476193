/*
 * Event data carrying the index of a moved item. The index stays -1 unless it is passed to the
 * constructor or set through the property.
 */
using System;

namespace RPM2_Utilities
{
    public class ReOrderEventArgs : EventArgs
    {
        int _indexOfMovedObject = -1;
        public ReOrderEventArgs() { }
        public ReOrderEventArgs(int arg)
        {
            _indexOfMovedObject = arg; 
        }
        public int IndexOfMovedObject
        {
            get { return _indexOfMovedObject; }
            set { _indexOfMovedObject = value; }
        }
    }
}
