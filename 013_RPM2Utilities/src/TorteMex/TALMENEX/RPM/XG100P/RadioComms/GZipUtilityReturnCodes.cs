/*
 * Names the integer return codes of a GZip utility: 0 is success, 1 and 2 cover arguments, 3 to 5
 * the source file, 6 and 7 the destination file, and 8 general errors.
 */
namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    public static class GZipUtilityReturnCodes
    {
        public const int Success = 0;
        public const int BadNumberOfArguments = 1;
        public const int BadCompressionModeArgument = 2;
        public const int SourceFileNotFound = 3;
        public const int SourceFileAccessDenied = 4;
        public const int GeneralSourceFileError = 5;
        public const int DestinationFileAccessDenied = 6;
        public const int GeneralDestinationFileError = 7;
        public const int GeneralError = 8;
    }
}
