namespace ManagedRadioConn
{
	/// <summary>
	/// The COM-cable radio operations ManagedRadioConn offers: connection set-up, radio
	/// information, personality read/write, encryption module load and the voice annunciation
	/// files. Each returns true on success and leaves the response text in strMsg.
	/// </summary>
	public interface IManagedRadioCon
	{
		bool InitializeConnection(string strPort, ref string strMsg, bool bReadFlashInfo);
		bool GetRadioInfo(string strPort, ref string strMsg, bool bReadAllInfo);
		bool ReadRadioPersonality(string strPort, string strPersonalityPath, ref string strMsg);
		bool WriteRadioPersonality(string strPort, string strPersonalityPath, ref string strMsg, string strPersName, string strSelectedLicense);
		bool LoadEncryptionModule(string strPort, string strModuleFile, ref string strMsg);
		bool JumpToApplicationCode(string strPort);
		bool ValidateCOMPort(string strPort, ref string strMsg, bool bReadInfo, bool bFormat);
		bool GetAudioInfo(string strPort, ref string strMsg);
		bool ExtractAudioConfigFileFromRadio(string strFilePath, bool bLastFile, string strPort, ref string strMsg);
		bool ProgramVA(string strAudioFile, string strPort, ref string strMsg);
		bool RemoveAudioFilesFromRadio(string strAudioFile, string strPort, ref string strMsg);
		bool FormatFlashDrive(string strPort, ref string strMsg);
	}
}
