/*
 * Holds radio identifier override values as plain get/set properties, with no validation or
 * conversion. The constructor sets every string to empty and both lists to new empty lists, so
 * readers see empty values rather than null until a setter replaces them.
 */
using System;
using System.Collections.Generic;


namespace RPM2_ViewModel
{
	public class OverRides
	{
		private string _convMDCID;
		private string _edacsIpLID;
		private string _edacsLID;
		private string _p25ConvMDCID;
		private string _p25ConvUnitID;
		private List<string> _p25TrunkUnitIDList;
		private string _miscIndvRSI;
		private string _miscRadioIpAddr;
		private List<string> _beOnHomeUnitIDList;

		public OverRides()
		{
			_convMDCID = String.Empty;
			_edacsLID = String.Empty;
			_edacsIpLID = String.Empty;
			_p25ConvMDCID = String.Empty;
			_p25ConvUnitID = String.Empty;
			_miscIndvRSI = String.Empty;
			_miscRadioIpAddr = String.Empty;
			_p25TrunkUnitIDList = new List<string>();
			_beOnHomeUnitIDList = new List<string>();
		}

		public string ConvMDCID
		{
			get { return _convMDCID; }
			set { _convMDCID = value; }
		}
		public string EdacsLID
		{
			get { return _edacsLID; }
			set { _edacsLID = value; }
		}
		public string EdacsIpLID
		{
			get { return _edacsIpLID; }
			set { _edacsIpLID = value; }
		}
		public string P25ConvMDCID
		{
			get { return _p25ConvMDCID; }
			set { _p25ConvMDCID = value; }
		}
		public string P25ConvUnitID
		{
			get { return _p25ConvUnitID; }
			set { _p25ConvUnitID = value; }
		}
		/// <summary>
		/// The getter returns the stored list itself, so items a caller adds change this object's
		/// state. The setter swaps in the caller's list reference and can store null.
		/// </summary>
		public List<string> P25TrunkUnitIDList
		{
			get { return _p25TrunkUnitIDList; }
			set { _p25TrunkUnitIDList = value; }
		}
		/// <summary>
		/// Shares list references the same way as P25TrunkUnitIDList.
		/// </summary>
		public List<string> BeOnHomeUnitIDList
		{
			get { return _beOnHomeUnitIDList; }
			set { _beOnHomeUnitIDList = value; }
		}
		public string MiscIndvRSI
		{
			get { return _miscIndvRSI; }
			set { _miscIndvRSI = value; }
		}
		public string MiscRadioIpAddr
		{
			get { return _miscRadioIpAddr; }
			set { _miscRadioIpAddr = value; }
		}
	}
}
