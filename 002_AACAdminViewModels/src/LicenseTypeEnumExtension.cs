/*
 * Maps each AACComponent.LicenseType value (None, PC, Master, Distribution) to its localized
 * display text from StringsResource; any other value falls through to the default and yields an
 * empty string.
 */
namespace AACAdmin.ViewModels
{
	public static class LicenseTypeEnumExtension
	{
		public static string GetString(this AACComponent.LicenseType type)
		{
			string ret = string.Empty;

			switch (type)
			{
				case AACComponent.LicenseType.None:
					ret = StringsResource.res_None;
					break;
				case AACComponent.LicenseType.PC:
					ret = StringsResource.res_PC;
					break;
				case AACComponent.LicenseType.Master:
					ret = StringsResource.res_Master;
					break;
				case AACComponent.LicenseType.Distribution:
					ret = StringsResource.res_Distribution;
					break;
				default:
					break;
			}

			return ret;
		}
	}
}
