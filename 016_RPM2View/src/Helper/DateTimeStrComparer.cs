using System;
using System.Collections;

namespace RPM2_View.Helper
{
    public class DateTimeStrComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // Strings that are not dates sort before dates and compare equal to each other.
            int res = -1;

            DateTime left, right;
            bool leftOk = DateTime.TryParse((string)x, out left);
            bool rightOk = DateTime.TryParse((string)y, out right);
            if (leftOk && rightOk)
            {
                res = DateTime.Compare(left, right);
            }
            else
            {
                res = leftOk.CompareTo(rightOk);
            }

            return res;
        }
    }
}
