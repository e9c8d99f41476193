/*
 * Keeps a list of OTAR keystore entries and shows the fields of one entry at a time. Each string
 * or bool property reads or writes the entry at CurrentIndex through GetKeystoreEntry, turning
 * numbers into text and back. The add, duplicate and delete methods keep each entry's Index equal
 * to its position and keep the list between one and five entries; SetDefaultValues starts it with
 * one entry named "Default". A second list holds a single "None" entry with index 15, and that
 * index and name also serve as the fallback for the name and index lookups. RunBusinessRule
 * validates every entry.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.Collections.ObjectModel;

namespace RPM2_Model
{
    /// <summary>
    /// This class represents P25 OTAR Options model
    /// </summary>
    public class P25OTAROptionsModel : OptionsBase
    {
        /// <summary>
        /// Entries are stored as ChildDataElementModel but are cast to KeystoreEntryModel wherever
        /// they are read, so every item must be one.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _keystoreList;
        private ObservableCollection<ChildDataElementModel> _unencryptedKeystoreList;
        /// <summary>
        /// Highest zero-based index, so at most five entries fit: IsKeystoreListFull becomes true
        /// once the count exceeds 4.
        /// </summary>
        private const int _maximumKeystoreIndex = 4;
        /// <summary>
        /// Position in _keystoreList of the entry that the per-entry properties below read and
        /// write. The setter stores any value without a range check.
        /// </summary>
        private int _index;

        /// <summary>
        /// Initializes a new instance of the <see cref="P25OTAROptionsModel"/> class.
        /// </summary>
        public P25OTAROptionsModel()
        {
            this.ElementName = "P25 OTAR Options";
            this.SetDefaultValues();
        }

        /// <summary>
        /// Gets or sets KeystoreList property
        /// </summary>
        public ObservableCollection<ChildDataElementModel> KeystoreList
        {
            get
            {
                // Entries created before a personality model was attached are linked lazily, on
                // first read. Only the first entry is tested; if it has no personality, every
                // entry gets this options model as parent and gets its personality. The list must
                // hold at least one entry here.
                if (this.CurrentPersonalityModel != null && this._keystoreList[0].CurrentPersonalityModel == null)
                {
                    foreach (var row in this._keystoreList)
                    {
                        row.ParentModel = this;
                        row.CurrentPersonalityModel = this.CurrentPersonalityModel;
                    }
                }

                return this._keystoreList;
            }

            set
            {
                this._keystoreList = value;
            }
        }

        /// <summary>
        /// Gets or sets UnencryptedKeystoreList property
        /// </summary>
        public ObservableCollection<ChildDataElementModel> UnencryptedKeystoreList
        {
            get
            {
                return this._unencryptedKeystoreList;
            }

            set
            {
                this._unencryptedKeystoreList = value;
            }
        }

        /// <summary>
        /// Gets or sets CurrentIndex property
        /// </summary>
        public int CurrentIndex
        {
            get
            {
                return this._index;
            }

            set
            {
                this._index = value;
            }
        }

        /// <summary>
        /// Gets or sets KeystoreName property
        /// </summary>
        public string KeystoreName
        {
            get
            {
                // GetKeystoreEntry returns null for an index past the end, so every per-entry
                // property needs CurrentIndex to name an existing entry.
                return this.GetKeystoreEntry(this.CurrentIndex).Name;
            }

            set
            {
                this.GetKeystoreEntry(this.CurrentIndex).Name = value;
            }
        }

        /// <summary>
        /// Gets or sets IsOTAROptionsEnabled property
        /// </summary>
        public bool IsOTAROptionsEnabled
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).OtarEnabled;
            }

            set
            {
                this.GetKeystoreEntry(this.CurrentIndex).OtarEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets IndividualRSI property
        /// </summary>
        public string IndividualRSI
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).IndividualRSI.ToString();
            }

            set
            {
                int number;

                // Text that doesn't parse as an int is ignored and the entry keeps its earlier
                // value. For example, "12" stores 12, while "12a" changes nothing.
                if (int.TryParse(value, out number))
                {
                    this.GetKeystoreEntry(this.CurrentIndex).IndividualRSI = number;
                }
            }
        }

        /// <summary>
        /// Gets or sets KMFRSI property
        /// </summary>
        public string KMFRSI
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).KMF_RSI.ToString();
            }

            set
            {
                int number;

                // Same rule as IndividualRSI: text that can't be parsed is dropped without an
                // error.
                if (int.TryParse(value, out number))
                {
                    this.GetKeystoreEntry(this.CurrentIndex).KMF_RSI = number;
                }
            }
        }

        /// <summary>
        /// Gets or sets MNP property
        /// </summary>
        public string MNP
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).MessageNumberPeriod.ToString();
            }

            set
            {
                int number;

                // Parsed text replaces the stored period; other text leaves it as it was.
                if (int.TryParse(value, out number))
                {
                    this.GetKeystoreEntry(this.CurrentIndex).MessageNumberPeriod = number;
                }
            }
        }

        /// <summary>
        /// Gets or sets RetryTimer property
        /// </summary>
        public string RetryTimer
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).RetryTimer.ToString();
            }

            set
            {
                int number;

                // Same parse rule: only text that reads as an int changes the entry's retry timer.
                if (int.TryParse(value, out number))
                {
                    this.GetKeystoreEntry(this.CurrentIndex).RetryTimer = number;
                }
            }
        }

        /// <summary>
        /// Gets or sets KMFIPADDR0 property
        /// </summary>
        public string KMFIPAddr0
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).KMFIPAddress0.ToString();
            }

            set
            {
                int number;

                // Each address part is parsed and stored as a plain int; this setter makes no
                // range check on it.
                if (int.TryParse(value, out number))
                {
                    this.GetKeystoreEntry(this.CurrentIndex).KMFIPAddress0 = number;
                }
            }
        }

        /// <summary>
        /// Gets or sets KMFIPADDR1 property
        /// </summary>
        public string KMFIPAddr1
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).KMFIPAddress1.ToString();
            }

            set
            {
                int number;

                if (int.TryParse(value, out number))
                {
                    this.GetKeystoreEntry(this.CurrentIndex).KMFIPAddress1 = number;
                }
            }
        }

        /// <summary>
        /// Gets or sets KMFIPADDR2 property
        /// </summary>
        public string KMFIPAddr2
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).KMFIPAddress2.ToString();
            }

            set
            {
                int number;

                if (int.TryParse(value, out number))
                {
                    this.GetKeystoreEntry(this.CurrentIndex).KMFIPAddress2 = number;
                }
            }
        }

        /// <summary>
        /// Gets or sets KMFIPADDR3 property
        /// </summary>
        public string KMFIPAddr3
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).KMFIPAddress3.ToString();
            }

            set
            {
                int number;

                if (int.TryParse(value, out number))
                {
                    this.GetKeystoreEntry(this.CurrentIndex).KMFIPAddress3 = number;
                }
            }
        }

        /// <summary>
        /// Gets or sets KMFUDPPort property
        /// </summary>
        public string KMFUDPPort
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).KMFUDPPort.ToString();
            }

            set
            {
                int number;

                // The port follows the same rule: unparsable text is ignored and no range check is
                // made here.
                if (int.TryParse(value, out number))
                {
                    this.GetKeystoreEntry(this.CurrentIndex).KMFUDPPort = number;
                }
            }
        }

        /// <summary>
        /// Gets or sets AudibleConfirmation property
        /// </summary>
        public bool AudibleConfirmation
        {
            get
            {
                return this.GetKeystoreEntry(this.CurrentIndex).AudibleConfirmation;
            }

            set
            {
                this.GetKeystoreEntry(this.CurrentIndex).AudibleConfirmation = value;
            }
        }

        /// <summary>
        /// Gets _maximumKeystoreIndex property
        /// </summary>
        public static int MaximumKeystoreIndex
        {
            get
            {
                return _maximumKeystoreIndex;
            }
        }

        /// <summary>
        /// Sets Default values for OTAR options model.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            this._keystoreList = new ObservableCollection<ChildDataElementModel>();

            KeystoreEntryModel keystoreEntryModel = new KeystoreEntryModel("Default", 0);
            keystoreEntryModel.ParentModel = this;
            // When this runs from the constructor, CurrentPersonalityModel may still be null; the
            // KeystoreList getter links the entry once a personality is attached.
            keystoreEntryModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
            this._keystoreList.Add(keystoreEntryModel);

            this._unencryptedKeystoreList = new ObservableCollection<ChildDataElementModel>();
            // "None" with index 15 matches the fallbacks of GetIndexFromName and GetNameFromIndex.
            // This entry gets no parent or personality.
            keystoreEntryModel = new KeystoreEntryModel("None", 15);
            this._unencryptedKeystoreList.Add(keystoreEntryModel);

            // Points the per-entry properties back at the "Default" entry.
            this._index = 0;
        }

        /// <summary>
        /// Business Rule Logic for all fields in Keystore
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Loops over KeystoreList rather than the field, so entries are linked to the
            // personality before they are validated.
            for (int i = 0; i < this.KeystoreList.Count; i++)
            {
                this.GetKeystoreEntry(i).ValidateErrors();
            }
        }

        /// <summary>
        /// Get keystore model
        /// </summary>
        /// <param name="index">input keystore index</param>
        /// <returns>keystore model</returns>
        public KeystoreEntryModel GetKeystoreEntry(int index)
        {
            KeystoreEntryModel keystoreEntryModel = null;
            // Returns null when index is at or past Count; callers that read fields from the
            // result need a valid index.
            if (index < this._keystoreList.Count)
            {
                keystoreEntryModel = (KeystoreEntryModel)this._keystoreList[index];
            }

            return keystoreEntryModel;
        }

        /// <summary>
        /// Get index from keystore name
        /// </summary>
        /// <param name="value">keystore name</param>
        /// <returns>keystore index</returns>
        public int GetIndexFromName(string value)
        {
            int index = 15;
            // The loop doesn't stop at a match, so with duplicate names the last matching entry's
            // index wins. With no match the result is 15.
            foreach (KeystoreEntryModel keystoreEntryModel in this._keystoreList)
            {
                if (string.Equals(keystoreEntryModel.Name, value))
                {
                    index = keystoreEntryModel.Index;
                }
            }

            return index;
        }

        /// <summary>
        /// Get keystore name from algorithm family
        /// </summary>
        /// <param name="value">Algorithm family</param>
        /// <returns>keystore name</returns>
        public string GetNameFromIndex(int value)
        {
            string name = "None";
            // As with GetIndexFromName, the last match wins and the fallback is "None". For
            // example, index 15 never matches an entry from this list, so it gives "None".
            foreach (KeystoreEntryModel keystoreEntryModel in this._keystoreList)
            {
                if (keystoreEntryModel.Index == value)
                {
                    name = keystoreEntryModel.Name;
                }
            }

            return name;
        }

        /// <summary>
        /// Get keystorelist is full or not
        /// </summary>
        /// <returns>keystorelist is full or not</returns>
        public bool IsKeystoreListFull()
        {
            bool isKeystoreListFull = false;

            // True at five entries, since the highest index allowed is 4.
            if (this.KeystoreList.Count > _maximumKeystoreIndex)
            {
                isKeystoreListFull = true;
            }

            return isKeystoreListFull;
        }

        /// <summary>
        /// To check unique keystore name
        /// </summary>
        /// <param name="name">unique keystore name</param>
        /// <returns>true or false</returns>
        public bool IsUniqueName(string name)
        {
            bool isUnique = true;

            foreach (var item in this._keystoreList)
            {
                if (name == item.Name)
                {
                    isUnique = false;
                    break;
                }
            }

            return isUnique;
        }

        /// <summary>
        /// Get unique name
        /// </summary>
        /// <returns>unique keystore name</returns>
        public string GetUniqueName()
        {
            string keystoreNumber = "Keystore ";
            // Tries "Keystore 1" up to "Keystore 5" and returns the first name that is free; for
            // example, with "Keystore 1" taken it returns "Keystore 2". If all five are taken, it
            // returns "Keystore " with no number.
            for (int i = 1; i <= 5; i++)
            {
                if (this.IsUniqueName(keystoreNumber + i.ToString()))
                {
                    keystoreNumber += i.ToString();
                    break;
                }
            }

            return keystoreNumber;
        }

        /// <summary>
        /// Get new keystore entry
        /// </summary>
        /// <param name="name">keystore name</param>
        /// <returns>new keystore entry</returns>
        public KeystoreEntryModel NewKeystoreEntry(string name = "")
        {
            KeystoreEntryModel newKeystoreEntry = null;
            // Returns null when the list already holds five entries.
            if (!this.IsKeystoreListFull())
            {
                // An empty name is replaced by a generated one. A given name is used as it is,
                // without a uniqueness check.
                if (name == string.Empty)
                {
                    name = this.GetUniqueName();
                }

                // The new entry's index equals its position, because ReorderKeystoreList keeps
                // indexes in list order.
                int index = this._keystoreList.Count;
                newKeystoreEntry = new KeystoreEntryModel(name, index);
                newKeystoreEntry.ParentModel = this;
                newKeystoreEntry.CurrentPersonalityModel = this.CurrentPersonalityModel;
                this._keystoreList.Add(newKeystoreEntry);
            }

            return newKeystoreEntry;
        }

        /// <summary>
        /// To delete keystore entry
        /// </summary>
        /// <param name="index">keystore index value</param>
        /// <returns>true or false based on deleted keystore entry</returns>
        public bool DeleteKeystoreEntry(int index)
        {
            bool isDeleted = false;
            // The last remaining entry can't be deleted, and an index past the end returns false
            // without changes.
            if (this._keystoreList.Count > index && this._keystoreList.Count > 1)
            {
                KeystoreEntryModel keystoreEntryModelToDelete = this.GetKeystoreEntry(index);
                isDeleted = this._keystoreList.Remove(keystoreEntryModelToDelete);
                // Reordering closes the gap so that indexes run from 0 to Count-1 again. For
                // example, deleting index 1 from entries 0, 1, 2 renumbers the old 2 to 1.
                this.ReorderKeystoreList();
                // Raised before the entry is reset and detached, while it still holds its parent
                // and personality.
                keystoreEntryModelToDelete.RaiseElementChanged();
                if (isDeleted)
                {
                    // The removed entry is reset, validated again and unhooked from events. Index
                    // -1 and the null links keep it from referring to this options model or the
                    // personality.
                    keystoreEntryModelToDelete.SetDefaultValues();
                    keystoreEntryModelToDelete.ValidateErrors();
                    keystoreEntryModelToDelete.UnRegisterAllEvents();
                    keystoreEntryModelToDelete.Index = -1;
                    keystoreEntryModelToDelete.CurrentPersonalityModel = null;
                    keystoreEntryModelToDelete.ParentModel = null;
                }
            }

            return isDeleted;
        }

        /// <summary>
        /// Duplicate keystore entry
        /// </summary>
        /// <param name="index">original keystore index</param>
        /// <returns>new keystore entry model</returns>
        public KeystoreEntryModel DuplicateKeystoreEntry(int index)
        {
            KeystoreEntryModel newKeystoreEntry = null;
            if (!this.IsKeystoreListFull())
            {
                string name = this.GetUniqueName(); // duplicate keystore name
                int newKeystoreIndex = this._keystoreList.Count; // duplicate keystore index
                KeystoreEntryModel originalKeystoreEntry = this.GetKeystoreEntry(index); // original keystore model

                // Only an existing entry without errors is copied. Otherwise null is returned and
                // nothing is added.
                if (originalKeystoreEntry != null && !originalKeystoreEntry.HasError)
                {
                    // The copy takes the generated name and the next index; its other fields come
                    // from the original entry.
                    newKeystoreEntry = new KeystoreEntryModel(name, newKeystoreIndex, originalKeystoreEntry);
                    newKeystoreEntry.ParentModel = this;
                    newKeystoreEntry.CurrentPersonalityModel = this.CurrentPersonalityModel;
                    this._keystoreList.Add(newKeystoreEntry);
                }
            }

            return newKeystoreEntry;
        }

        /// <summary>
        /// To reorder the keystorelist.
        /// </summary>
        public void ReorderKeystoreList()
        {
            // Sets each entry's Index to its position, which GetIndexFromName and GetNameFromIndex
            // rely on.
            for (int i = 0; i < this._keystoreList.Count; i++)
            {
                ((KeystoreEntryModel)this._keystoreList[i]).Index = i;
            }
        }
    }
}
