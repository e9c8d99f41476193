using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Security.Permissions;

namespace SecurityDevice
{
	#region SecurityDeviceException used to catch exceptions in the managed API

	/// <summary>
	/// SecurityDeviceException is the base class for all exceptions associated with
	/// the management of the SecurityDevice.
	/// </summary>
	[Serializable]
	public abstract class SecurityDeviceException : ApplicationException, System.Runtime.Serialization.ISerializable {
		/// <summary>
		/// Stored under the serialization name "Error"; the deserializing constructor and
		/// GetObjectData must use the same name.
		/// </summary>
		private uint errorValue;

		/// <summary>
		/// Constructors without an error value record 0.
		/// </summary>
		protected SecurityDeviceException():this(String.Empty,null,0){}
		protected SecurityDeviceException(string message):this(message,null,0){}
		protected SecurityDeviceException(string message,
			Exception inner):this(message,inner,0){}
        [CLSCompliant(false)]
		protected SecurityDeviceException(string message,
											Exception inner,
											uint errorVal)
									  :base(message,inner){
			errorValue = errorVal;
		}

		protected SecurityDeviceException(SerializationInfo info, StreamingContext context) : base(info, context) {
			errorValue = info.GetUInt32("Error");
		}

        [CLSCompliant(false)]
		public uint Error {
			get {
				return (errorValue);	
			}
		}
		
		/// <summary>
		/// Writing exception state requires the serialization formatter permission.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData (info, context);

			info.AddValue ("Error", errorValue);
		}
	}

	/// <summary>
	/// The SecurityObject exception is used to isolate the exceptions related to
	/// the ISecurityObject interface.  This exception is meant to inform the
	/// client of problems encountered interacting with the SecurityDrive.
	/// </summary>
    [Serializable]
    public class SecurityObjectException : SecurityDeviceException {
        public SecurityObjectException():this("",null,0){}
        public SecurityObjectException(string message):this(message,null,0){}
        public SecurityObjectException(string message,Exception innerFix):this(message,innerFix,0){}
        [CLSCompliant(false)]
        public SecurityObjectException(string message,Exception innerFix,uint errorVal):base(message,innerFix,errorVal){}

        protected SecurityObjectException(SerializationInfo info, StreamingContext context) : base(info, context) {}			

        /// <summary>
        /// The message is the base text plus the Error value converted through int to an ErrorCode
        /// name; a value with no named member prints as its number.
        /// </summary>
        public override string Message {
            get { 
                string ret=String.Empty;
                ErrorCode s_ec=ErrorCode.SD_UNK_ERROR;
                try {
                    s_ec = (ErrorCode)(int)Error;

                }
                finally {
                    ret=base.Message+Environment.NewLine+s_ec.ToString();
                }
                return (ret);
            }
        }
    }
    #endregion
    #region SecurityKeyItem and associated structures used to pass arrays of keys
    /// <summary>
    /// The SecurityKeyItem is designed to describe a single SecurityKey group or
    /// structure and return the identifier representing that item.
    /// Note: SecurityKeyItems can have the same identifiers
    /// </summary>
    [CLSCompliant(false)]
    public struct SecurityKeyItem {
			/// <summary>
			/// Two items are equal only when both description and value match, so one value under
			/// two descriptions counts as two distinct items.
			/// </summary>
			private string description;
			private ushort esk;

			public SecurityKeyItem(String s,ushort keyValue){
				description = s;
				esk	= keyValue;
			}

			public SecurityKeyItem(SecurityKeyItem newValue){
				description = newValue.Description;
				esk = newValue.SecurityValue;
			}
		
			public String Description {
				get {
					return(description);	
				}
				set {
					description = value;
				}
			}
		
			public ushort SecurityValue {
				get {
					return(esk);
				}
				set {
					esk = value;
				}
			}
			public override bool Equals(Object obj) {
				if (!(obj is SecurityKeyItem))
					return (false);
				return(this == (SecurityKeyItem) obj);
			}
			public override int GetHashCode() {
				// The hash combines the same two fields that == compares, keeping equal items on
				// equal hashes.
				return (SecurityValue.GetHashCode()^Description.GetHashCode());	
			}
			public static bool operator ==(SecurityKeyItem s1, SecurityKeyItem s2) {
				if ((s1.SecurityValue != s2.SecurityValue)||(s1.Description!=s2.Description))
					return (false);
				else
					return(true);
			}

			public static bool operator !=(SecurityKeyItem s1, SecurityKeyItem s2) {
				return (!(s1 == s2));
			}
    }
	/// <summary>
	/// The SecurityKeyCollection is a helper graph class to iterate through a collection of key targets 
	/// currently known to the drive.
	/// 
	/// Using the GetEnumerator method in the IEnumerable interface it possible to work with the C#
	/// foreach construct:
	///     foreach (SecurityKeyItem s in collectedKeys) {
	///       MessageBox.Show ("Collected "+s.Description+" : "+s.SecurityValue.ToString());
	///   }
	/// </summary>
	public class SecurityKeyCollection:IEnumerable {
		/// <summary>
		/// Items are stored boxed in an ArrayList; Contains goes through Equals, so presence
		/// compares both description and value.
		/// </summary>
		private ArrayList eskList;

		/// <summary>
		/// The constructor for this object sets up the internal structure for a 
		/// collection of SecurityKeyItems.
		/// </summary>
		public SecurityKeyCollection () {
			eskList = new ArrayList ();
		}

		/// <summary>
		/// Interface to dynamically collect key collections for the PrepareTransaction 
		/// and manage those collections.
		/// </summary>

		[CLSCompliant(false)]
		public void AddSecKey(SecurityKeyItem keyItem) {
			// Duplicates are allowed; adding an equal item again stores a second copy.
			eskList.Add (keyItem);
		}
		[CLSCompliant(false)]
		public void AddSecKey(String s,ushort keyValue) {
			SecurityKeyItem newItem = new SecurityKeyItem (s, keyValue);
			eskList.Add (newItem);
		}
		public void RemoveSecurityKey(int index) {
			// An index outside 0 to Count-1 makes RemoveAt throw ArgumentOutOfRangeException.
			eskList.RemoveAt (index);
		}
		public Int32 SecurityKeyCount {
			get {return (eskList.Count);}
		}

		public void ClearAllSecKeys () {
			eskList.Clear ();
		}
		[CLSCompliant(false)]
		public bool IsSecurityKeyPresent (SecurityKeyItem keyItem) {
			return (eskList.Contains(keyItem));
		}
		
		/// <summary>
		///  Implements a method for the IEnumerable interface
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator GetEnumerator() {
			// The ArrayList enumerator becomes invalid if the collection is changed during a
			// foreach.
			return (eskList.GetEnumerator());
		}

		[CLSCompliant(false)]
		public SecurityKeyItem this [int index]
		{
			get { 
						// Reads accept only 0 to Count-1; anything else throws
						// IndexOutOfRangeException.
						if ((index >-1)&&(index < eskList.Count))
							return ((SecurityKeyItem)eskList[index]); 
						else
							throw (new IndexOutOfRangeException ("Index is out of range"));
				}
			set {
						if ((index >-1)&&(index < eskList.Count))
							eskList[index] = value;
						else {
							// Assigning at index Count appends, so a collection can be filled by
							// writing indexes 0, 1, 2 in order; any index beyond Count throws.
							if (index == eskList.Count) {
								eskList.Add (value);
							}
							else
								throw (new IndexOutOfRangeException ("Index is out of range"));
						}
				}
		}
		
	}
	#endregion
}
