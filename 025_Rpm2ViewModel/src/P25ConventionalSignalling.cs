/*
 * Pairs a name with an enable flag, exposed through read-write properties that store and return
 * values unchanged.
 */
using System;
using Microsoft.VisualBasic;

namespace RPM2_ViewModel
{
    public class P25ConventionalSignalling
    {
        private string _name;
        /// <summary>
        /// Starts false, so IsEnable reads false until assigned.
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
