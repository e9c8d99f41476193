namespace RPM2_Model
{
	using RPM2_Utilities;
	using System.Yaml.Serialization;

	/// <summary>
	/// Implementation of Child DataElementModel.
	/// </summary>
	public class ChildDataElementModel : DataElementModel
	{
		/// <summary>
		/// ParentDataElementModel for the ChildDataElementModel.
		/// </summary>
		private DataElementModel _parentModel;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChildDataElementModel"/> class.
		/// </summary>
		public ChildDataElementModel()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChildDataElementModel"/> class.
		/// </summary>
		/// <param name="source">Source object.</param>
		public ChildDataElementModel(ChildDataElementModel source)
			: base(source)
		{
		}

		/// <summary>
		/// Gets the GUID.
		/// </summary>
		/// <param name="_errorPanelFields">Error panel fields.</param>
		protected override void GetGUID(ErrorPanelFields _errorPanelFields)
		{
			// Only a channel that has a parent gets error-panel ids. Without a parent, the fields
			// are left as the caller set them.
			if (ParentModel != null)
			{
				// The parent's RefID goes in Guid and this item's RefID goes in ChildGuid, so an
				// error can point to both the set and the row.
				_errorPanelFields.Guid = ParentModel.RefID.ToString();
				_errorPanelFields.ChildGuid = RefID.ToString();
				_errorPanelFields.ErrObject = ParentModel;
				_errorPanelFields.ErrChildObject = this;
			}
		}

		/// <summary>
		/// Get ParentModel name.
		/// </summary>
		/// <returns>ParentModel as string.</returns>
		public override string GetParentName() => ParentModel.Name;

		/// <summary>
		/// Gets or sets the parent model for list of channel and also for Rpm2 types.
		/// </summary>
		/// <value>The parent model.</value>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public DataElementModel ParentModel
		{
			// This is never serialized, so after loading it is null until the owner assigns it
			// again. GetParentName dereferences it without a null check.
			get
			{
				return this._parentModel;
			}

			set
			{
				this._parentModel = value;
			}
		}

		/// <summary>
		/// RunBusinessRule.
		/// </summary>
		public override void RunBusinessRule()
		{
			// This only defers to the base class. Subclasses add their own field checks after this
			// call.
			base.RunBusinessRule();
		}

		/// <summary>
		/// Assign Reference on ID.
		/// </summary>
		public override void AssignReferenceOnID()
		{
			/*do nothing */
		}

		/// <summary>
		/// ValidateEFBAlone.
		/// </summary>
		public override void ValidateEFBAlone()
		{
			/*Do Nothing */
		}

		/// <summary>
		/// ValidateChildItem.
		/// </summary>
		public virtual void ValidateChildItem()
		{
			/*do nothing */
		}

		/// <summary>
		/// Raises the error for name.
		/// </summary>
		/// <param name="raise">if set to <c>true</c> [raise].</param>
		public virtual void RaiseErrorForName(bool raise)
		{
		}
	}
}
