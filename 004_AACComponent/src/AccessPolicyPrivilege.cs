namespace AACComponent
{
    //WARNING - This order of these definitions is important - the grid
    //uses a combo box that will populate based on the underlying enum - so
    //the grid combo box must be sorted in the same order as this enum so that
    //the editor maps to the correct values.
    //
    //Ideally, we will set these column items in the grid to not show the combo
    //box, which is sorted descending, and instead, we'll use a custom edit control.
    public enum AccessPolicyPrivilege
    {
        /// <summary>
        /// Values are numbered implicitly from zero, so inserting or reordering members changes the
        /// stored numbers as well as the grid mapping.
        /// </summary>
        CreateAndEdit = 0, // WARNING/NOTE:  The first value must be zero so that the value is at least the default if not explicitly initialized.
        Edit,              // WARNING/NOTE:  License policies don't really set the Id when the Privilege is not "Edit" so there is some code, such
        ReadOnly           // WARNING/NOTE:  as the SecurityKeyDlg that checks for: Privilege = AccessPolicyPrivilege.Edit on licenses.
    }
}
