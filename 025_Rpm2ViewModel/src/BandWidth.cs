/*
 * Holds a name and an enable flag, each read and written directly through its own property.
 */
using System;
using Microsoft.VisualBasic;

namespace RPM2_ViewModel
{
    public class BandWidth
    {
        private string _name;
        /// <summary>
        /// Starts false, so IsEnable reads false until set.
        /// </summary>
        private bool _isEnable;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Boolean IsEnable
        {
            get { return _isEnable; }
            set { _isEnable = value; }
        }
    }
}
