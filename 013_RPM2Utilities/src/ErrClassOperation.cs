/*
 * Filters a collection of ErrorPanelFields entries by flag, object guid, child guid, field name,
 * message text, radio name or model object. Methods returning a list copy the matches into a new
 * ObservableCollection, so changing the result leaves the source collection unchanged. Methods
 * returning one entry give back a single match or null. The class keeps no state, so its methods
 * can be called in any order and share nothing between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RPM2_Utilities
{
    public class ErrClassOperation
    {
        /// <summary>
        /// Keeps entries whose AllFlag equals allFlag; with false, only entries not flagged for all
        /// are returned.
        /// </summary>
        public ObservableCollection<ErrorPanelFields> GetErrList(ObservableCollection<ErrorPanelFields> errList, bool allFlag)
        {
            IEnumerable<ErrorPanelFields> q = null;
            q = from w in errList where w.AllFlag == allFlag select w;
            if (q != null)
            {
                return new ObservableCollection<ErrorPanelFields>(q);
            }
            return null;
        }

        /// <summary>
        /// An entry matches only when both its Guid and its ChildGuid equal the given strings.
        /// </summary>
        public ObservableCollection<ErrorPanelFields> GetErrList(ObservableCollection<ErrorPanelFields> errList, string fromClassObjectGuid, string fromChildClassObjectGuid)
        {
            IEnumerable<ErrorPanelFields> q = null;
            q = from w in errList where w.Guid == fromClassObjectGuid && w.ChildGuid == fromChildClassObjectGuid select w;
            if (q != null)
            {
                return new ObservableCollection<ErrorPanelFields>(q);
            }
            return null;
        }


        /// <summary>
        /// Matches on Guid alone, so entries for every child object of that parent are included.
        /// </summary>
        public ObservableCollection<ErrorPanelFields> GetErrList(ObservableCollection<ErrorPanelFields> errList, string fromClassObjectGuid)
        {
            IEnumerable<ErrorPanelFields> q = null;
            q = from w in errList where w.Guid == fromClassObjectGuid select w;
            if (q != null)
            {
                return new ObservableCollection<ErrorPanelFields>(q);
            }
            return null;
        }

        /// <summary>
        /// Keeps entries whose RadioTypes contains radioName.
        /// </summary>
        public ObservableCollection<ErrorPanelFields> GetErrListForRadio(ObservableCollection<ErrorPanelFields> errList, string radioName)
        {
            IEnumerable<ErrorPanelFields> q = null;
            q = from w in errList where w.RadioTypes.Contains(radioName) select w;
            if (q != null)
            {
                return new ObservableCollection<ErrorPanelFields>(q);
            }
            return null;
        }

        public ObservableCollection<ErrorPanelFields> GetErrList(ObservableCollection<ErrorPanelFields> errList, string fromClassObjectGuid, string fromChildClassObjectGuid, string propertyName)
        {
            IEnumerable<ErrorPanelFields> q = null;
            try
            {
                // The stored field name is trimmed before comparison but propertyName is not, so a
                // stored " Freq " matches "Freq" while a passed " Freq " does not.
                q = from w in errList where (w.Guid == fromClassObjectGuid && w.ChildGuid == fromChildClassObjectGuid && w._field.Trim() == propertyName) select w;
            }
            catch
            {

            }
            if (q != null)
            {
                return new ObservableCollection<ErrorPanelFields>(q);
            }
            return null;
        }

        /// <summary>
        /// Returns an entry only when exactly one matches guid, child guid and field name; zero or
        /// two matches both give null. Field names are compared without trimming.
        /// </summary>
        public ErrorPanelFields GetError(ObservableCollection<ErrorPanelFields> errList, string fromClassObjectGuid, string fromChildClassObjectGuid, string propertyName)
        {
            IEnumerable<ErrorPanelFields> q = null;
            q = from w in errList where (w.Guid == fromClassObjectGuid && w.ChildGuid == fromChildClassObjectGuid && w._field == propertyName) select w;
            if (q != null && q.Count() == 1)
            {
                return q.First();
            }
            return null;
        }

        /// <summary>
        /// Looks up by field name and detail message only, ignoring guids; as above, duplicates
        /// give null rather than either entry.
        /// </summary>
        public ErrorPanelFields GetError(ObservableCollection<ErrorPanelFields> errList, string propertyName, string ErrMessage)
        {
            IEnumerable<ErrorPanelFields> q = null;
            q = from w in errList where (w._field == propertyName && w.Detail == ErrMessage) select w;
            if (q != null && q.Count() == 1)
            {
                return q.First();
            }
            return null;
        }

        /// <summary>
        /// Unlike GetError, several matches are allowed and the first in collection order is
        /// returned.
        /// </summary>
        public ErrorPanelFields GetErrorForAll(ObservableCollection<ErrorPanelFields> errList, string fromClassObjectGuid, string fromChildClassObjectGuid, string propertyName)
        {
            IEnumerable<ErrorPanelFields> q = null;
            q = from w in errList where (w.Guid == fromClassObjectGuid && w.ChildGuid == fromChildClassObjectGuid && w._field == propertyName && w.AllFlag == true) select w;
            if (q != null)
            {
                try
                {
                    // First throws when nothing matches, and the catch turns that case into a null
                    // result.
                    return q.First();
                }
                catch (Exception )
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps entries where the model appears as either the parent error object or the child
        /// error object.
        /// </summary>
        public ObservableCollection<ErrorPanelFields> GetErrList(ObservableCollection<ErrorPanelFields> errList, IDataElementModel elementModel)
        {
            IEnumerable<ErrorPanelFields> q = null;
            q = from w in errList where (w.ErrObject == elementModel || w.ErrChildObject == elementModel) select w;
            if (q != null)
            {
                return new ObservableCollection<ErrorPanelFields>(q);
            }
            return null;
        }
    }
}
