/*
 * A list inside a ListBaseModel whose items are child data elements. AssignReferenceOnID passes
 * this list's personality down to each item, makes the list the item's parent, and reruns each
 * item's business rules. The parent reference and the import flag are marked never to be
 * YAML-serialized, so after loading they must be set again; ListBaseModel.LoadChildItem does this
 * for the parent.
 */
using System;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class ListChildModel : DataElementModel
    {
        private bool _scope;
        private bool _isEdited = false;
        private ObservableCollection<ChildDataElementModel> _listItem;
        /// <summary>
        /// When true, AssignReferenceOnID skips each item's own reference assignment but still runs
        /// its business rules.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool _isImport = false;

        private DataElementModel _parentModel;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public DataElementModel ParentModel
        {
            get { return _parentModel; }
            set { _parentModel = value; }
        }

        /// <summary>
        /// Stored with its matching file path; this class only holds these values.
        /// </summary>
        private DateTime _gsFileDateTime;
        public DateTime GsFileDateTime
        {
            get { return _gsFileDateTime; }
            set { _gsFileDateTime = value; }
        }

        private string _globalFilePath;

        public string GlobalFilePath
        {
            get { return _globalFilePath; }
            set { _globalFilePath = value; }
        }

        #region Properties

        public ListChildModel() : base()
        {
        }

        public ModelListType ListType { get; set; }

        public bool Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }

        public bool IsEdited
        {
            get { return _isEdited; }
            set { _isEdited = value; }
        }

        [Field(FieldName = "Items Count", SupportedRadios = ErrorHandlingForRadios.XG100PFlagSupported)]
        public virtual ObservableCollection<ChildDataElementModel> ListItem
        {
            get
            {
                // Created on first read, and again after null is assigned, so callers can add
                // items without a null check.
                if (_listItem == null)
                {
                    _listItem = new ObservableCollection<ChildDataElementModel>();
                }
                return _listItem;
            }
            set { _listItem = value; }
        }
        #endregion Properties

        public void RemoveChildItems()
        {
            if (CurrentPersonalityModel != null)
            {
                for (int i = ListItem.Count - 1; i >= 0; i--)
                {
                }
            }
        }
        public override void AssignReferenceOnID()
        {
            // The base runs first. Each item gets the personality and parent before its own
            // AssignReferenceOnID and RunBusinessRule, since those run against the item's current
            // state.
            base.AssignReferenceOnID();

            foreach (ChildDataElementModel childModel in ListItem)
            {
                childModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childModel.ParentModel = this;
                if (!_isImport)
                {
                    childModel.AssignReferenceOnID();
                }
                childModel.RunBusinessRule();
            }
        }

        public override void ValidateChildElementsForParent()
        {
        }
    }
}
