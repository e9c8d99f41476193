/*
 * Maps an AccessPolicyPrivilege value to its display text from the string resources. Any value
 * other than CreateAndEdit, Edit or ReadOnly yields an empty string.
 */
namespace AACComponent
{
    public static class AccessPolicyPrivilegeEnumExtension
    {
        public static string GetString(this AccessPolicyPrivilege privilege)
        {
            string value = string.Empty;

            switch (privilege)
            {
                case AccessPolicyPrivilege.CreateAndEdit:
                    value = StringsResource.res_CreateAndEdit;
                    break;

                case AccessPolicyPrivilege.Edit:
                    value = StringsResource.res_Edit;
                    break;

                case AccessPolicyPrivilege.ReadOnly:
                    value = StringsResource.res_ReadOnly;
                    break;
            }

            return value;
        }
    }
}
