using System;
using System.Collections;

namespace RPM2_View.Helper
{
    public class DateTimeStrComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // When either string is not a date, the result is -1 for both argument orders, so the
            // ordering there is not consistent.
            int res = -1;

            DateTime left, right;
            if (DateTime.TryParse((string)x, out left) && DateTime.TryParse((string)y, out right))
            {
                res = DateTime.Compare(left, right);
            }

            return res;
        }
    }
}
