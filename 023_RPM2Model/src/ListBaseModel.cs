/*
 * Holds a lazily created collection of list child models. LoadChildItem hands each child this
 * model as its parent along with the current personality, then has each child resolve references,
 * run its business rules and check the name of its first item.
 */
using System.Collections.ObjectModel;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    public class ListBaseModel : DataElementModel
    {
        private ObservableCollection<ListChildModel> _listCollection;

        public ListBaseModel() : base()
        {
        }

        public ModelListType ListType { get; set; }
        public RadioTypes RadioType { get; set; }

        [CompareProperty("List Collection", Order = 2, ComparisonSortProperty = "Name")]
        public ObservableCollection<ListChildModel> ListCollection
        {
            get
            {
                // A null collection, including one assigned through the setter, is replaced by a
                // new empty one, so the getter never returns null.
                if (_listCollection == null)
                {
                    _listCollection = new ObservableCollection<ListChildModel>();
                }
                return _listCollection;
            }
            set { _listCollection = value; }
        }

        /// <summary>
        ///  Assign the personality and parent model to the child lists
        /// </summary>
        public void LoadChildItem()
        {
            foreach (ListChildModel childModel in ListCollection)
            {
                // Personality and parent are set first because the child's AssignReferenceOnID
                // pushes its CurrentPersonalityModel down to its own items.
                childModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childModel.ParentModel = this;

                childModel.AssignReferenceOnID();
                childModel.RunBusinessRule();

                if (childModel.ListItem.Count > 0)
                {
                    // Looks up a public method named ValidateNameForOpenPers on the first item's
                    // runtime type and calls it with no arguments. If that type has no such
                    // method, GetMethod returns null and the call throws.
                    childModel.ListItem[0].GetType().GetMethod("ValidateNameForOpenPers").Invoke(childModel.ListItem[0], null);
                }
            }
        }

        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
        }
    }
}
