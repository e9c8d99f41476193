/*
 * Shows a borderless window with three tabs: the licenses, P25 network entries and security keys
 * that come from an AAC license manager. Each tab is filled from its own DataTable. On Load the
 * form builds the three table layouts and fills the license table. Change events from the manager
 * and from each license rebuild the tables; a rebuild for a tab that is hidden is only flagged and
 * then done when that tab is selected. The two Authenticate buttons open a password dialog and
 * retry until the password is accepted, the user cancels, or the attempt limit is reached; then
 * the license grid is rebuilt from the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using AACComponent;
using System.Data;

namespace Jalvelin.AAC
{
    public partial class AACLicenseInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of all licenses, P25 networks and security keys; created once in the constructor
        /// from the shared factory, and all refreshes query it again rather than keep their own
        /// copy.
        /// </summary>
        private IAacLicenseManager licenseManager;
        /// <summary>
        /// Last list returned by GetP25Networks; each refresh clears and replaces it before
        /// rebuilding dtP25Network.
        /// </summary>
        private IList<IAacP25Network> cachedP25Networks;
        /// <summary>
        /// Last list returned by GetLicenses; used to find the selected license by Id and to attach
        /// the per-license limit-change handlers.
        /// </summary>
        private IList<IAacLicense> cachedLicenses;
        /// <summary>
        /// Set once a wildcard "all" network entry has been seen in updateP25NetworkInfo; nothing
        /// in this class resets it, so from then on that method adds only "all" entries.
        /// </summary>
        private bool isAllExist;
        /// <summary>
        /// Dirty flag for the P25 tab: set when a network refresh is skipped because tab 0 is
        /// showing, or when a login may change network rights; cleared when tab 1 is opened and
        /// refreshed.
        /// </summary>
        private bool isP25Changed;
        /// <summary>
        /// Dirty flag for the licenses tab: set when a license refresh is skipped because tab 1 is
        /// showing; cleared when tab 0 is opened and refreshed.
        /// </summary>
        private bool isLicenseChanged;
        /// <summary>
        /// Backing table for the licenses grid; its column names are resource strings, and its row
        /// order matches the grid's row order, which LoadAuthenticateDlg relies on when it indexes
        /// rows by the current cell's row.
        /// </summary>
        private DataTable dtLicense;
        /// <summary>
        /// Backing table for the P25 networks grid, laid out by GetP25NetworkDetail.
        /// </summary>
        private DataTable dtP25Network;
        /// <summary>
        /// When true, the LOAD column and the talk group, trunked set and IDEN set columns are left
        /// out of the tables and never written; it must be set before Load, because the table
        /// layouts are built there.
        /// </summary>
        private bool isLaunchingFromPM;

        /// <summary>
        /// Full path of the compiled help file next to the executable; given to helpProvider1 so F1
        /// opens the topics set up in the designer.
        /// </summary>
        private string m_helpFileName;

        /// <summary>
        /// Used with Invoke to run SetLicensesData again on the UI thread when a change event
        /// arrives on another thread.
        /// </summary>
        private delegate void SetLicensesDataDelegate();
        /// <summary>
        /// Used with Invoke to run SetP25NetworksData again on the UI thread when a change event
        /// arrives on another thread.
        /// </summary>
        private delegate void SetP25NetworksDataDelegate();
        /// <summary>
        /// Backing table for the security keys grid; rows are only appended, one per newly seen
        /// key, and are never cleared here.
        /// </summary>
        private DataTable dtSecurityKey;

        /// <summary>
        /// Every key collected so far, wrapped as AACSecurityKey; LoadAuthenticateDlg checks it for
        /// name clashes before a security-key login.
        /// </summary>
        public List<AACSecurityKey> aacSecurityKeyCollection;
        /// <summary>
        /// Licenses whose keys have already been collected, so a later SecurityKeysChanged pass
        /// does not report their own keys as duplicates.
        /// </summary>
        private List<IAacLicense> authenticatedLicense;
        /// <summary>
        /// Raw keys already added, compared with List.Contains; a key found here again counts as a
        /// duplicate.
        /// </summary>
        List<IAacSecurityKey> aacSecKey;
        
        /// <summary>
        /// Upper bound on failed attempts; once a license's counter reaches 10, the dialog is not
        /// shown and the row is marked locked out.
        /// </summary>
        private const short MaxPasswdAttempts = 10;

        /// <summary>
        /// subscribeLicEvent decides whether license and P25 change events trigger rebuilds; the
        /// security key event is attached either way.
        /// </summary>
        public AACLicenseInfo(bool subscribeLicEvent = true)
        {
            // Controls must exist before the handlers and help settings below touch helpProvider1
            // and the grids.
            InitializeComponent();
            // Only InvalidOperationException is caught; it is shown to the user and the form is
            // left without the key lists set up.
            try
            {
                // Needed because we have to know if we are the caller, not the F100, to
                // dynamically show certain columns.
                this.isLaunchingFromPM = false;

                // The factory is a static shared by the client component; every form instance
                // creates its own manager from it.
                AacLicenseManagerFactory factory = AacClientComponent.aacLicenseMgrFactory;
                this.licenseManager = factory.CreateLicenseManager();
                if(subscribeLicEvent)
                {
                    this.licenseManager.LicensesChanged += new EventHandler(licenseManager_LicensesChanged);
                    this.licenseManager.P25NetworksChanged += new EventHandler(this.licenseManager_P25NetworksChanged);
                }
                

                // All three flags start false; Load then sets isP25Changed so the first visit to
                // the P25 tab fills it.
                this.isAllExist = false;
                this.isP25Changed = false;
                this.isLicenseChanged = false;
                
                // For help system
                m_helpFileName = AppDomain.CurrentDomain.BaseDirectory + "radpersmgr.chm";
               
                // Setting HelpNamespace is what lets the help keywords set in the designer resolve
                // to pages in this file.
                helpProvider1.HelpNamespace = this.m_helpFileName;

                // These lists are created after the manager so a failing factory call leaves them
                // null and the catch below reports it.
                this.aacSecurityKeyCollection = new List<AACSecurityKey>();
                this.authenticatedLicense = new List<IAacLicense>();
                // Subscribed whether or not subscribeLicEvent is true, so the security keys table
                // is always fed.
                this.licenseManager.SecurityKeysChanged += new EventHandler(licenseManager_SecurityKeysChanged);
                
            }
            catch (System.InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message, "License Details");
            }
        }

        /// <summary>
        /// Read by the table builders and row fillers; the caller sets it before showing the form,
        /// since the column layouts are fixed at Load.
        /// </summary>
        public bool IsLaunchingFromPM
        {
            get
            {
                return this.isLaunchingFromPM;
            }
            set
            {
                this.isLaunchingFromPM = value;
            }
        }

        /// <summary>
        /// Binds dtLicense to the grid, then sizes the columns and swaps each header to its
        /// DataTable caption. It relies on the grid having just regenerated its columns from
        /// dtLicense, so the header text still equals the DataTable column name.
        /// </summary>
        private void SetLicenseDataSource()
        {
            try
            {
                this.dataGridViewAACLicenses.DataSource = this.dtLicense;
                // With a DataSource set, column 0 is IMAGE, the first column built in
                // GetLicenceDetail; it is pinned so auto-fill cannot stretch the warning icon
                // column.
                if (dataGridViewAACLicenses.Columns != null && dataGridViewAACLicenses.Columns.Count > 0)
                {
                    dataGridViewAACLicenses.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dataGridViewAACLicenses.Columns[0].Resizable = DataGridViewTriState.False;
                }

                // Widths: 25 for the icon column, 160 (min 100) for SECURITY, 120 (min 100) for
                // the rest; Fill mode then shares any spare space.
                foreach (DataGridViewColumn dgvColumn in this.dataGridViewAACLicenses.Columns)
                {
                    if (dgvColumn.HeaderText == Properties.Resources.IMAGE)
                    {
                        dgvColumn.Width = 25;
                    }
                    else if (dgvColumn.HeaderText == Properties.Resources.SECURITY)
                    {
                        dgvColumn.Width = 160;
                        dgvColumn.MinimumWidth = 100;

                    }
                    else
                    {
                        dgvColumn.Width = 120;
                        dgvColumn.MinimumWidth = 100;
                    }

                    // The header text is used as the lookup key, so this works once per binding;
                    // for example the EXPIRE column's header becomes the EXPIREDATE caption and
                    // IMAGE's becomes a single space.
                    dgvColumn.HeaderText = dtLicense.Columns[dgvColumn.HeaderText].Caption;
                }


                // Tooltips are per grid cell and not stored in the DataTable, so they are set
                // again after each rebind; rows whose expiry text does not parse as a date get
                // none.
                for (int i = 0; i < this.dataGridViewAACLicenses.Rows.Count; i++)
                {
                    // Reads the text already written by addNewLicenseToGrid, either a short date
                    // or a label; only dates within 14 days or past get the tooltip.
                    string expirationDate = this.dataGridViewAACLicenses.Rows[i].Cells[Properties.Resources.EXPIRE].Value.ToString();
                    if (IsLicenseExpiringSoon(expirationDate))
                    {
                        this.dataGridViewAACLicenses.Rows[i].Cells[Properties.Resources.IMAGE].ToolTipText = "Soon to expire";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "License Details");
            }
        }

        /// <summary>
        /// Binds dtP25Network and swaps headers to captions the same way as the license grid; any
        /// failure is swallowed and the grid keeps whatever it had.
        /// </summary>
        private void SetP25NetworkDataSource()
        {
            try
            {
                dataGridViewP25Networks.DataSource = this.dtP25Network;
                // Index 3 is the UNITID column in the layout from GetP25NetworkDetail; the three
                // columns after it exist only when not launched from PM.
                this.dataGridViewP25Networks.Columns[3].MinimumWidth = 100;
                foreach (DataGridViewColumn dgvColumn in this.dataGridViewP25Networks.Columns)
                {
                    // Same name-to-caption swap as for licenses, e.g. the WACN column's header
                    // becomes the WACNHEX caption.
                    dgvColumn.HeaderText = dtP25Network.Columns[dgvColumn.HeaderText].Caption;
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Rebuilds the P25 network grid from the manager. While the licenses tab (index 0) is
        /// showing, it only marks isP25Changed and returns, so the tab switch handler does the work
        /// later; on tab 1 or 2 it refreshes now.
        /// </summary>
        public void SetP25NetworksData()
        {
            // Manager events may be raised off the UI thread; Invoke blocks until the same method
            // has run on the UI thread, then this call returns.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new SetP25NetworksDataDelegate(this.SetP25NetworksData));
                return;
            }
            try
            {
                if (this.tabCtrlAACLicense.SelectedIndex == 0)
                {
                    this.isP25Changed = true;
                    return;
                }

                if (this.cachedP25Networks != null)
                {
                    this.cachedP25Networks.Clear();
                }

                // The grid is detached before the rows are cleared and refilled, so it does not
                // redraw for each row change; SetP25NetworkDataSource reattaches it.
                this.dataGridViewP25Networks.DataSource = null;
                this.dtP25Network.Rows.Clear();

                // Unlike updateP25NetworkInfo, this path adds every entry and applies no "all"
                // filtering.
                this.cachedP25Networks = this.licenseManager.GetP25Networks();
                foreach (IAacP25Network p25Network in this.cachedP25Networks)
                {
                    this.addNewP25NetworkToGrid(p25Network);
                }

                this.SetP25NetworkDataSource();

                // Binding selects the first row by default; clearing it leaves no row looking
                // chosen.
                this.dataGridViewP25Networks.ClearSelection();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Raised by the manager only when the constructor was asked to subscribe.
        /// </summary>
        private void licenseManager_P25NetworksChanged(object sender, EventArgs e)
        {
            this.SetP25NetworksData();
        }


        /// <summary>
        /// Rebuilds the licenses grid from the manager. While the P25 tab (index 1) is showing, it
        /// only marks isLicenseChanged; on tab 0 or 2 it refreshes now. It also resets both
        /// Authenticate buttons, because the selection is cleared.
        /// </summary>
        public void SetLicensesData()
        {
            // Marshals to the UI thread when called from a manager or license event raised
            // elsewhere.
            if(this.InvokeRequired)
            {
                this.Invoke(new SetLicensesDataDelegate(this.SetLicensesData));
                return;
            }
            try 
            {
                if(this.tabCtrlAACLicense.SelectedIndex == 1)
                {
                    this.isLicenseChanged = true;
                    return;
                }
		if (this.cachedLicenses != null)
                {
                    this.cachedLicenses.Clear();
                }

                // The list is fetched before the grid is detached, so a failing call leaves the
                // old rows in place; the catch below swallows it.
                this.cachedLicenses = this.licenseManager.GetLicenses();

                this.dataGridViewAACLicenses.DataSource = null;
                this.dtLicense.Rows.Clear();

                foreach (IAacLicense license in this.cachedLicenses)
                {
                    this.addNewLicenseToGrid(license);
                }
                // Handlers are attached to each license in the freshly fetched list, so a write or
                // load limit change on any of them rebuilds this grid again.
                AddWriteCountEvent();
                AddLoadCountEvent();

                this.SetLicenseDataSource();

                // With no row selected the buttons have nothing to act on, so both are disabled
                // until a cell click calls AuthenticateVisible.
                dataGridViewAACLicenses.ClearSelection();
                this.btnAuthenticate.Enabled = false;
                btnSecurityAuthenticate.Enabled = false;
            }
            catch(Exception ex)
            {
            }
        }

        private void licenseManager_LicensesChanged(object sender, EventArgs e)
        {
            this.SetLicensesData();
        }

        /// <summary>
        /// Turns one license into a dtLicense row. The authentication column shows, in priority
        /// order, locked out, then Yes or No when a login is required, else N/A. The expiry, icon,
        /// write and load columns are filled only when the license is usable, meaning not locked
        /// out and not awaiting a required login. Any exception drops that license from the grid
        /// without a message.
        /// </summary>
        private void addNewLicenseToGrid(IAacLicense license)
        {
            try
            {
                DataRow dr = dtLicense.NewRow();
                dr[Properties.Resources.NAME] = license.Name;
                dr[Properties.Resources.ID] = license.Id;
                dr[Properties.Resources.TYPE] = license.Type;

                // Lockout is checked first, so a locked license shows LOCKEDOUT even if it was
                // authenticated before.
                if (license.IsLockedOut)
                {
                    dr[Properties.Resources.AUTHENTICATED] = Properties.Resources.LOCKEDOUT;
                }
                else if (license.IsAuthenticationRequired)
                {
                    if (license.IsAuthenticated)
                    {
                        dr[Properties.Resources.AUTHENTICATED] = Properties.Resources.YES;
                    }
                    else
                    {
                        dr[Properties.Resources.AUTHENTICATED] = Properties.Resources.NO;
                    }
                }
                else
                {
                    dr[Properties.Resources.AUTHENTICATED] = Properties.Resources.NA;
                }

                // Unusable licenses hide their limits: expiry, write and load read N/A and no icon
                // is shown.
                if ((license.IsAuthenticationRequired == true && license.IsAuthenticated == false) || license.IsLockedOut == true)
                {
                    dr[Properties.Resources.EXPIRE] = Properties.Resources.NA;
                    dr[Properties.Resources.IMAGE] = null;
                    dr[Properties.Resources.WRITE] = Properties.Resources.NA;
                    // The LOAD column exists only when not launched from PM; writing to it
                    // otherwise would throw, since GetLicenceDetail never created it.
                    if (!this.isLaunchingFromPM)
                    {
                        dr[Properties.Resources.LOAD] = Properties.Resources.NA;
                    }
                }
                else
                {
                    DateTime? nullableExpDate = license.Expiration;
                    string expDate = "";
                    DateTime currentDate = DateTime.Now;

                    if (nullableExpDate.HasValue)
                    {
                        // TimeSpan.Days truncates toward zero, so a license counts as expired only
                        // after a full day has passed: expired 30 hours ago gives Days 1 and shows
                        // the EXPIRE label, expired 10 hours ago gives Days 0 and still shows the
                        // date.
                        if (currentDate.Subtract(nullableExpDate.Value).Days > 0)
                        {
                            expDate = Properties.Resources.EXPIRE;
                        }
                        else
                        {
                            // The short date is in the current culture, which is what
                            // IsLicenseExpiringSoon parses back with DateTime.TryParse.
                            expDate = nullableExpDate.Value.ToShortDateString();
                        }
                    }
                    else
                    {
                        expDate = Properties.Resources.NA;
                    }

                    // The icon is based on the text just built, so it appears for dates within 14
                    // days or past but not yet labelled expired; label text does not parse as a
                    // date and gets no icon.
                    if (IsLicenseExpiringSoon(expDate) == true)
                    {
                        // The warning bitmap is shrunk to 15x15 to fit the 25-pixel-wide icon
                        // column set in SetLicenseDataSource.
                        Bitmap pic = new Bitmap(Properties.Resources.Warning21);
                        Image img = pic.GetThumbnailImage(15, 15, null, IntPtr.Zero);
                        dr[Properties.Resources.IMAGE] = img;
                    }
                    else
                    {
                        dr[Properties.Resources.IMAGE] = null;
                    }

                    dr[Properties.Resources.EXPIRE] = expDate;


                    // PC and MASTER types, compared upper-cased so case does not matter, are shown
                    // as unrestricted for both write and load whatever their limits say.
                    if (license.Type.ToUpperInvariant() == Properties.Resources.PC || license.Type.ToUpperInvariant() == Properties.Resources.MASTER)
                    {
                        dr[Properties.Resources.WRITE] = Properties.Resources.UNRESTRICTED;
                        if (!this.isLaunchingFromPM)
                        {
                            dr[Properties.Resources.LOAD] = Properties.Resources.UNRESTRICTED;
                        }
                    }
                    else if (license.IsSecondaryDistribution)
                    {
                        dr[Properties.Resources.WRITE] = Properties.Resources.NA;
                        if (!this.isLaunchingFromPM)
                        {
                            dr[Properties.Resources.LOAD] = Properties.Resources.NA;
                        }
                    }
                    else
                    {
                        if (license.IsWritePersonalityRestricted == false)
                        {
                            dr[Properties.Resources.WRITE] = Properties.Resources.UNRESTRICTED;
                        }
                        else
                        {
                            // When restricted, the remaining count is shown as a number, e.g. a
                            // limit of 5 shows "5".
                            dr[Properties.Resources.WRITE] = license.WritePersonalityLimit.ToString();
                        }

                        if (!this.isLaunchingFromPM)
                        {
                            if (license.IsLoadCodeRestricted == false)
                            {
                                dr[Properties.Resources.LOAD] = Properties.Resources.UNRESTRICTED;
                            }
                            else
                            {
                                dr[Properties.Resources.LOAD] = license.LoadCodeLimit.ToString();
                            }
                        }
                    }
                }

                // The SECURITY column is filled for every license, usable or not; SetSecurityData
                // picks its status text.
                SetSecurityData(license, dr);
                this.dtLicense.Rows.Add(dr);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Turns one P25 network entry into a dtP25Network row. A wildcard network shows ALL for
        /// both WACN and system ID; otherwise their ToString values are shown. The talk group,
        /// trunked set and IDEN set columns are written only when not launched from PM, matching
        /// the layout from GetP25NetworkDetail.
        /// </summary>
        private void addNewP25NetworkToGrid(IAacP25Network p25Network)
        {
            try
            {
                DataRow dr = this.dtP25Network.NewRow();
                if (p25Network.Network.IsWildcard)
                {
                    dr[Properties.Resources.WACN] = Properties.Resources.ALL;
                    dr[Properties.Resources.SYSID] = Properties.Resources.ALL;
                }
                else
                {
                    dr[Properties.Resources.WACN] = p25Network.Network.Wacn.ToString();
                    dr[Properties.Resources.SYSID] = p25Network.Network.SystemId.ToString();
                }

                dr[Properties.Resources.PRIVILEGE] = p25Network.Privilege;
                // Compared exactly here but upper-cased in the talk group check below, so the two
                // columns can differ when the unit ID text differs only in case.
                if (p25Network.UnitIds == Properties.Resources.NONE)
                {
                    dr[Properties.Resources.UNITID] = Properties.Resources.READONLY;
                }
                else
                {
                    dr[Properties.Resources.UNITID] = p25Network.UnitIds;
                }

                if (!this.isLaunchingFromPM)
                {
                    // Talk groups follow the unit IDs: when there are no unit IDs, talk groups
                    // also read READONLY.
                    if (p25Network.UnitIds.ToUpperInvariant() == Properties.Resources.NONE)
                    {
                        dr[Properties.Resources.TRKGROUPID] = Properties.Resources.READONLY;
                    }
                    else
                    {
                        dr[Properties.Resources.TRKGROUPID] = p25Network.TalkGroupIds;
                    }

                    // The two edit rights map to UNRESTRICTED when allowed and READONLY when not.
                    if (p25Network.CanEditTrunkedFrequencySet == true)
                    {
                        dr[Properties.Resources.TRUNKEDSET] = Properties.Resources.UNRESTRICTED;
                    }
                    else
                    {
                        dr[Properties.Resources.TRUNKEDSET] = Properties.Resources.READONLY;
                    }

                    if (p25Network.CanEditIdenSet == true)
                    {
                        dr[Properties.Resources.IDENSET] = Properties.Resources.UNRESTRICTED;
                    }
                    else
                    {
                        dr[Properties.Resources.IDENSET] = Properties.Resources.READONLY;
                    }
                }
                this.dtP25Network.Rows.Add(dr);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Rebuilds the licenses grid with no tab check, for Load and for a tab switch back to
        /// licenses. It runs the same steps as SetLicensesData, but attaches the limit-change
        /// handlers after rebinding rather than before.
        /// </summary>
        private void updateLicenseInfo()
        {
            try
            {
                if (this.cachedLicenses != null)
                {
                    this.cachedLicenses.Clear();
                }

                this.cachedLicenses = this.licenseManager.GetLicenses();

                this.dataGridViewAACLicenses.DataSource = null;
                this.dtLicense.Rows.Clear();

                foreach (IAacLicense license in this.cachedLicenses)
                {
                    this.addNewLicenseToGrid(license);
                }

                this.SetLicenseDataSource();

                this.dataGridViewAACLicenses.ClearSelection();
                this.btnAuthenticate.Enabled = false;
                this.btnSecurityAuthenticate.Enabled = false;
                AddWriteCountEvent();
                AddLoadCountEvent();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Hooks each cached license so a change in its write limit triggers a full license grid
        /// rebuild.
        /// </summary>
        private void AddWriteCountEvent()
        {
            foreach (IAacLicense license in this.cachedLicenses)
            {
                license.WritePersonalityLimitChanged += new EventHandler(license_WritePersonalityLimitChanged);   
            }
        }

        /// <summary>
        /// Hooks each cached license so a change in its load limit triggers a full license grid
        /// rebuild.
        /// </summary>
        private void AddLoadCountEvent()
        {
            foreach (IAacLicense license in this.cachedLicenses)
            {
                license.LoadCodeLimitChanged += new EventHandler(license_LoadLimitChanged);
            }

        }

        /// <summary>
        /// Goes through SetLicensesData, so the thread marshalling and the hidden-tab deferral both
        /// apply.
        /// </summary>
        void license_LoadLimitChanged(object sender, EventArgs e)
        {
            this.SetLicensesData();
        }

        /// <summary>
        /// Same rebuild path as the load limit handler.
        /// </summary>
        void license_WritePersonalityLimitChanged(object sender, EventArgs e)
        {
            
            this.SetLicensesData();
        }

        /// <summary>
        /// Rebuilds the P25 grid when tab 1 is opened after a change. An entry whose WACN and
        /// system ID both stringify as "all" in any case clears the rows already added and becomes
        /// the only row; later entries are skipped because isAllExist is then true.
        /// </summary>
        private void updateP25NetworkInfo()
        {
            try
            {
                if (this.cachedP25Networks != null)
                {
                    this.cachedP25Networks.Clear();
                }

                this.cachedP25Networks = this.licenseManager.GetP25Networks();

                this.dataGridViewP25Networks.DataSource = null;
                this.dtP25Network.Rows.Clear();

                foreach (IAacP25Network p25Network in this.cachedP25Networks)
                {
                    // Example: entries A, then "all"/"all", then B: A is added, then cleared and
                    // replaced by the "all" entry, and B is skipped, leaving one row.
                    if (p25Network.Network.Wacn.ToString().ToLower() == "all" && p25Network.Network.SystemId.ToString().ToLower() == "all")
                    {
                        this.dtP25Network.Rows.Clear();
                        this.addNewP25NetworkToGrid(p25Network);
                        this.isAllExist = true;
                    }
                    if (isAllExist == false)
                    {
                        this.addNewP25NetworkToGrid(p25Network);
                    }
                }
                this.SetP25NetworkDataSource();
                this.dataGridViewP25Networks.ClearSelection();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds the empty license table layout; the column order here fixes the grid indexes used
        /// elsewhere: 0 IMAGE, 2 ID, 4 AUTHENTICATED, and 8 SECURITY when LOAD is present.
        /// Exceptions are swallowed and may leave a partly built table.
        /// </summary>
        private DataTable GetLicenceDetail()
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                // A Bitmap-typed column lets the grid show the image directly; null is allowed for
                // rows without a warning.
                dt.Columns.Add(Properties.Resources.IMAGE, typeof(Bitmap));
                dt.Columns[Properties.Resources.IMAGE].Caption = " ";
                dt.Columns[Properties.Resources.IMAGE].AllowDBNull = true;

                dt.Columns.Add(Properties.Resources.NAME, typeof(string));
                dt.Columns[Properties.Resources.NAME].Caption = Properties.Resources.NAME;

                dt.Columns.Add(Properties.Resources.ID, typeof(string));
                dt.Columns[Properties.Resources.ID].Caption = Properties.Resources.ID;

                dt.Columns.Add(Properties.Resources.TYPE, typeof(string));
                dt.Columns[Properties.Resources.TYPE].Caption = Properties.Resources.TYPE;

                dt.Columns.Add(Properties.Resources.AUTHENTICATED, typeof(string));
                dt.Columns[Properties.Resources.AUTHENTICATED].Caption = Properties.Resources.AUTHENTICATED;

                dt.Columns.Add(Properties.Resources.EXPIRE, typeof(string));
                dt.Columns[Properties.Resources.EXPIRE].Caption = Properties.Resources.EXPIREDATE;

                dt.Columns.Add(Properties.Resources.WRITE, typeof(string));
                dt.Columns[Properties.Resources.WRITE].Caption = Properties.Resources.WRITE;

                // Leaving LOAD out moves SECURITY from index 8 to 7, so it is not read by that
                // index when launched from PM.
                if (!this.isLaunchingFromPM)
                {
                    dt.Columns.Add(Properties.Resources.LOAD, typeof(string));
                    dt.Columns[Properties.Resources.LOAD].Caption = Properties.Resources.LOAD;
                }

                dt.Columns.Add(Properties.Resources.SECURITY, typeof(string));
                dt.Columns[Properties.Resources.SECURITY].Caption = Properties.Resources.SECURITY;
            }
            catch 
            {
            }
            return dt;
        }

        /// <summary>
        /// Builds the empty P25 table layout; the last three columns exist only when not launched
        /// from PM, so UNITID at index 3 is always the last shared column.
        /// </summary>
        private DataTable GetP25NetworkDetail()
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                dt.Columns.Add(Properties.Resources.WACN, typeof(string));
                dt.Columns[Properties.Resources.WACN].Caption = Properties.Resources.WACNHEX;

                dt.Columns.Add(Properties.Resources.SYSID, typeof(string));
                dt.Columns[Properties.Resources.SYSID].Caption = Properties.Resources.SYSIDHEX;

                dt.Columns.Add(Properties.Resources.PRIVILEGE, typeof(string));
                dt.Columns[Properties.Resources.PRIVILEGE].Caption = Properties.Resources.PRIVILEGE;

                dt.Columns.Add(Properties.Resources.UNITID, typeof(string));
                dt.Columns[Properties.Resources.UNITID].Caption = "Unit IDs ";

                if (!this.isLaunchingFromPM)
                {
                    dt.Columns.Add(Properties.Resources.TRKGROUPID, typeof(string));
                    dt.Columns[Properties.Resources.TRKGROUPID].Caption = "Talk Group IDs ";

                    dt.Columns.Add(Properties.Resources.TRUNKEDSET, typeof(string));
                    dt.Columns[Properties.Resources.TRUNKEDSET].Caption = "Trunked Set ";

                    dt.Columns.Add(Properties.Resources.IDENSET, typeof(string));
                    dt.Columns[Properties.Resources.IDENSET].Caption = "IDEN Set";
                }
            }
            catch
            {
            }
            return dt;
        }

        /// <summary>
        /// Order matters: all three tables must exist before updateLicenseInfo, because row filling
        /// writes to dtLicense and SetSecurityData binds dtSecurityKey. The P25 tab is only marked
        /// dirty, so it is queried on its first visit.
        /// </summary>
        private void AACLicenseInfo_Load(object sender, EventArgs e)
        {
            this.dtLicense = GetLicenceDetail();
            this.dtP25Network = GetP25NetworkDetail();
            this.dtSecurityKey = GetSecurityKeysDetail();
            this.updateLicenseInfo();
            this.isP25Changed = true;
        }

        /// <summary>
        /// Returns true when the text parses as a date fewer than 14 whole days from now, which
        /// includes any past date; null, blank or unparsable text returns false. Example: a date 10
        /// days ahead gives Days 9 or 10, so true; 20 days ahead gives false; 3 days ago gives a
        /// negative value, so true.
        /// </summary>
        private bool IsLicenseExpiringSoon(string strDate)
        {
            bool ret = false;
            DateTime dt;

            if ((strDate != null) && (strDate.Trim() != string.Empty) && DateTime.TryParse(strDate, out dt))
            {

                DateTime currentDate = DateTime.Now;

                if (dt.Subtract(currentDate).Days < 14)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Opens the password dialog for the license login itself, not the security keys.
        /// </summary>
        private void btnAuth_Click(object sender, EventArgs e)
        {
            this.LoadAuthenticateDlg(false);           
        }

        #region Methods

        /// <summary>
        /// Finds a cached license by Id; returns null when the cache is empty or unset, or no Id
        /// matches.
        /// </summary>
        IAacLicense getSelectedLicense(string ID)
        {
            IAacLicense license = null;
            if (cachedLicenses != null)
            {
                license = cachedLicenses.FirstOrDefault(cl => cl.Id == ID);
            }

            return license;
        }

        /// <summary>
        /// Enables each Authenticate button for the current row. The login button is on only when
        /// the AUTHENTICATED cell reads "No". The security key button is on only when the row reads
        /// "Yes" or "N/A" and its SECURITY cell asks for authentication. Any failure, such as no
        /// current cell, leaves both buttons as they were.
        /// </summary>
        private void AuthenticateVisible()
        {
            try
            {
                DataGridViewRow dr = this.dataGridViewAACLicenses.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex];
                // Index 4 is the AUTHENTICATED column; the comparisons below use the literal
                // texts, not the resource strings written by addNewLicenseToGrid.
                string isAutheticated = dr.Cells[4].Value.ToString();

                if (isAutheticated == "No")
                {
                    this.btnAuthenticate.Enabled = true;
                }
                else
                {
                    this.btnAuthenticate.Enabled = false;
                }


                // Cells[8] is the SECURITY column in the layout that includes LOAD.
                if ((isAutheticated == "Yes" || isAutheticated == "N/A") &&
                    this.dataGridViewAACLicenses.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex].Cells[8].Value.ToString() == Properties.Resources.AUTHENTICATE)
                {
                    this.btnSecurityAuthenticate.Enabled = true;
                }
                else
                {
                    this.btnSecurityAuthenticate.Enabled = false;
                }
            }
            catch
            { 
            }
        }

        #endregion

        #region events
        /// <summary>
        /// Catches up on a refresh that was deferred while the tab was hidden: opening tab 0
        /// rebuilds licenses if flagged, and opening tab 1 rebuilds networks if flagged. Tab 2
        /// triggers nothing here.
        /// </summary>
        private void tabCtrlAACLicense_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.tabCtrlAACLicense.SelectedIndex == 0)
                {
                    if (this.isLicenseChanged == true)
                    {
                        this.updateLicenseInfo();
                        this.isLicenseChanged = false;
                    }
                }
                else if (this.tabCtrlAACLicense.SelectedIndex == 1)
                {
                    if (this.isP25Changed == true)
                    {
                        this.updateP25NetworkInfo();
                        this.isP25Changed = false;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Despite its name this handles CellClick; it and the mouse-click handler below both just
        /// refresh the button states.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.dataGridViewAACLicenses.Rows.Count > 0)
                {
                    this.AuthenticateVisible();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Wired to CellMouseClick as well as CellClick, so one mouse click may run
        /// AuthenticateVisible twice, which only sets the same states again.
        /// </summary>
        private void dataGridViewAACLicenses_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (this.dataGridViewAACLicenses.Rows.Count > 0)
                {
                    this.AuthenticateVisible();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs the password loop for the selected license, either for its login or, when
        /// isSecurityKey is true, for its security keys. Each pass refreshes the attempt count
        /// shown in the dialog, checks the limit, shows the dialog and calls the manager. On
        /// success it updates the current row in place; after the loop it rebuilds the whole grid
        /// from the manager.
        /// </summary>
        private void LoadAuthenticateDlg(bool isSecurityKey)
        {
            bool isAuthenticated = false;
            bool isSecKeysAuthenticate = false;
            bool isCancel = false;
            bool isLocked = false;
            bool isPassIncorrect = false;
            byte secAttempts = 0;

            try
            {
                // Column 2 is ID; the row is the one holding the current cell, so this throws into
                // the outer catch when nothing is current.
                string licenseID = (string)this.dataGridViewAACLicenses.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex].Cells[2].Value;
                IAacLicense selectedLicense = null;
                if (licenseID.Trim() != string.Empty)
                {
                    Password pwdDlg = new Password();
                    pwdDlg.LicenseID = licenseID;
                    pwdDlg.DongleInfo = (isSecurityKey == true) ? Properties.Resources.SECPASSLBLTXT : Properties.Resources.AUTHPASSLBLTXT;

                    // Looks up the license object matching the row's Id and notes if it is already
                    // locked out, which keeps the loop from starting.
                    foreach (IAacLicense license in cachedLicenses)
                    {
                        if (license.Id == licenseID)
                        {
                            selectedLicense = license;
                            if (license.IsLockedOut)
                            {
                                isLocked = true;
                            }
                            break;
                        }
                    }

                    //Before Authentication check whether any license has more than one security key with same
                    //name and dongle ID

                    if (isSecurityKey == true)
                    {
                        // Before a security key login: if any key name on this license already
                        // appears in the collected keys under a different DongleID than this
                        // license's ProgrammingId, a warning names the license and nothing is
                        // tried.
                        if (aacSecurityKeyCollection.Count > 0)
                        {
                            if (selectedLicense.SecurityKeys != null && selectedLicense.SecurityKeys.Count > 0)
                            {
                                bool flag = selectedLicense.SecurityKeys.Any(aac => aacSecurityKeyCollection.Any(
                                                                              sl => sl != null && (sl.Name == aac.Name && sl.DongleID != selectedLicense.ProgrammingId)));
                                if (flag)
                                {
                                    MessageBox.Show(Properties.Resources.DUPSECKEYDONGLE + selectedLicense.ProgrammingId,
                                        Properties.Resources.RPM2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }

                    // Loops until one of five exits: login success, key success, cancel, lockout,
                    // or the manager reporting an incorrect password through isPassIncorrect.
                    while (isAuthenticated == false && isCancel == false && isLocked == false && isPassIncorrect == false && isSecKeysAuthenticate != true)
                    {
                        if (isSecurityKey == true)
                        {
                            // Attempt counters are read from the license on every pass, so
                            // failures counted by the manager show up in the dialog.
                            pwdDlg.Attempts = selectedLicense.IncorrectSecurityKeysPasswordAttempts;
                        }
                        else
                        {
                            pwdDlg.Attempts = selectedLicense.IncorrectPasswordAttempts;
                        }

                        // Example: a count of 9 still shows the dialog; a count of 10 goes to the
                        // lockout branch instead.
                        if ((isSecurityKey == true && selectedLicense.IncorrectSecurityKeysPasswordAttempts < MaxPasswdAttempts) ||
                            (isSecurityKey == false && selectedLicense.IncorrectPasswordAttempts < MaxPasswdAttempts))
                        {
                            if (pwdDlg.ShowDialog() == DialogResult.OK)
                            {
                                string password = pwdDlg.PASSWORD;
                                try
                                {

                                    if (isSecurityKey == true)
                                    {
                                        // secAttempts receives the manager's attempt count but is
                                        // not read afterwards.
                                        isSecKeysAuthenticate = this.licenseManager.AuthenticateSecurityKeys(selectedLicense, password, out secAttempts);
                                        if (isSecKeysAuthenticate == false)
                                        {
                                            MessageBox.Show(Properties.Resources.INVALIDSECPASS, Properties.Resources.RPM2,
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            // Failed tries clear the text box and loop back to
                                            // show the dialog again.
                                            pwdDlg.TxtClean();
                                        }
                                    }
                                    else
                                    {
                                        // A false result with isPassIncorrect also true ends the
                                        // loop after this message; a false result with
                                        // isPassIncorrect false shows the dialog again.
                                        isAuthenticated = this.licenseManager.Authenticate(selectedLicense, password, out isPassIncorrect);
                                        if (isAuthenticated == false)
                                        {
                                            MessageBox.Show(Properties.Resources.INVALIDPASS, Properties.Resources.RPM2,
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            pwdDlg.TxtClean();
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Manager errors are shown and the loop continues, so the
                                    // dialog appears again.
                                    MessageBox.Show(ex.Message);
                                }

                            }
                            else
                            {
                                // A non-OK result ends the loop only when the dialog reports a
                                // cancel; otherwise the dialog is shown again.
                                isCancel = pwdDlg.IsCancel;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.LOCKEDOUTMSG, Properties.Resources.RPM2,
                                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            btnAuthenticate.Enabled = false;
                            btnSecurityAuthenticate.Enabled = false;
                            isLocked = true;
                            // Marks the row locked out in place; the SetLicensesData call after
                            // the loop then replaces it with what the manager reports.
                            dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.AUTHENTICATED] =
                                          "Locked Out";
                        }

                        // After a login the row's counts, expiry and icon are filled by the same
                        // rules as addNewLicenseToGrid, since they were N/A while the license was
                        // not authenticated.
                        if (isAuthenticated == true)
                        {
                            dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.AUTHENTICATED] = "Yes";
                            this.btnAuthenticate.Enabled = false;
                            // Network rights may depend on the login, so the P25 tab is refreshed
                            // on its next visit.
                            this.isP25Changed = true;

                            if (selectedLicense.Type.ToUpperInvariant() == Properties.Resources.PC || selectedLicense.Type.ToUpperInvariant() == Properties.Resources.MASTER)
                            {
                                dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.WRITE] = Properties.Resources.UNRESTRICTED;
                                if (!this.isLaunchingFromPM)
                                {
                                    dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.LOAD] = Properties.Resources.UNRESTRICTED;
                                }
                            }
                            else if (selectedLicense.IsSecondaryDistribution)
                            {
                                dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.WRITE] = Properties.Resources.NA;
                                if (!this.isLaunchingFromPM)
                                {
                                    dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.LOAD] = Properties.Resources.NA;
                                }
                            }
                            else
                            {
                                if (selectedLicense.IsWritePersonalityRestricted == false)
                                {
                                    dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.WRITE] = Properties.Resources.UNRESTRICTED;
                                }
                                else
                                {
                                    dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.WRITE] = selectedLicense.WritePersonalityLimit.ToString();
                                }

                                if (!this.isLaunchingFromPM)
                                {
                                    if (selectedLicense.IsLoadCodeRestricted == false)
                                    {
                                        dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.LOAD] = Properties.Resources.UNRESTRICTED;
                                    }
                                    else
                                    {
                                        dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.LOAD] = selectedLicense.LoadCodeLimit.ToString();
                                    }
                                }
                            }

                            DateTime? nullableExpDate = selectedLicense.Expiration;
                            string expDate = "";
                            DateTime currentDate = DateTime.Now;

                            if (nullableExpDate.HasValue)
                            {
                                // Same full-day rule as addNewLicenseToGrid: only a Days value of
                                // 1 or more counts as expired.
                                TimeSpan t = currentDate.Subtract(nullableExpDate.Value);
                                if (t.Days > 0)
                                {
                                    expDate = Properties.Resources.EXPIRE;
                                }
                                else
                                {
                                    expDate = nullableExpDate.Value.ToShortDateString();
                                }
                            }
                            else
                            {
                                expDate = Properties.Resources.NA;
                            }

                            if (IsLicenseExpiringSoon(expDate) == true)
                            {
                                Bitmap pic = new Bitmap(Properties.Resources.Warning21);
                                Image img = pic.GetThumbnailImage(15, 15, null, IntPtr.Zero);
                                dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.IMAGE] = img;
                                // The tooltip is set directly on the grid cell, since the
                                // DataTable row cannot hold one.
                                this.dataGridViewAACLicenses.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex].Cells[Properties.Resources.IMAGE].ToolTipText = "Soon to expire";
                            }
                            else
                            {
                                dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.IMAGE] = null;
                            }

                            dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex][Properties.Resources.EXPIRE] = expDate;

                            SetSecurityData(selectedLicense, dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex]);
                            // Once logged in, a license with keys can go straight on to key
                            // authentication.
                            if (selectedLicense.SecurityKeys.Count > 0)
                            {
                                this.btnSecurityAuthenticate.Enabled = true;
                            }
                        }

                        //If security keys for license is in authenticated state then read the following key information in the data grid 
                        //which is required to SA key authentication dialog
                        if (isSecKeysAuthenticate == true)
                        {
                            // Key status is rewritten so the SECURITY column no longer asks for
                            // authentication, and the key button is turned off.
                            SetSecurityData(selectedLicense, dtLicense.Rows[this.dataGridViewAACLicenses.CurrentCell.RowIndex]);
                            this.btnSecurityAuthenticate.Enabled = false;
                        }
                    }

                    // Rebuilds the whole grid from the manager, so the per-row edits above are
                    // replaced by fresh rows and both buttons are disabled again.
                    SetLicensesData();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Collects the keys of every usable license whose keys are authenticated into
        /// aacSecurityKeyCollection, and appends rows to dtSecurityKey for keys not seen before. A
        /// key already seen, on a license not yet processed, is reported with its license's
        /// ProgrammingId in one message at the end. Licenses no longer returned by the manager are
        /// first dropped from authenticatedLicense.
        /// </summary>
        private void addNewSecurityKeysToGrid()
        {
            string duplicateSecKeys = string.Empty;
            string dongleIDs = string.Empty;
            List<AACSecurityKey> sAACSecurityKeyColl = new List<AACSecurityKey>();
            if (aacSecKey == null)
            {
                aacSecKey = new List<IAacSecurityKey>();
            }

            // Removing inside a counted loop needs i-- so the element shifted into slot i is
            // checked too; GetLicenses is queried again on each pass.
            for (int i = 0; i < authenticatedLicense.Count; i++)
            {
                if (!licenseManager.GetLicenses().Contains(authenticatedLicense[i]))
                {
                    authenticatedLicense.Remove(authenticatedLicense[i]);
                    i--;
                }
            }

            foreach (IAacLicense license in licenseManager.GetLicenses())
            {
                // Only licenses with keys, key authentication done, not expired and not locked out
                // are collected; one that needs a login and lacks it is skipped below.
                if (license.SecurityKeys != null && license.SecurityKeys.Count > 0 && license.AreSecurityKeysAuthenticated
                    && !license.IsExpired && !license.IsLockedOut)
                {
                    if (license.IsAuthenticationRequired && !license.IsAuthenticated)
                    {
                        continue;
                    }
                    foreach (IAacSecurityKey securityKey in license.SecurityKeys)
                    {
                        // New keys go into both collections and into the local list that feeds new
                        // grid rows; a key already present adds no row.
                        if (!(aacSecKey.Contains(securityKey)))
                        {
                            aacSecKey.Add(securityKey);
                            AACSecurityKey aacSecKeys = new AACSecurityKey(license.Id, securityKey.Name, securityKey.Value,
                                                                           license.Name, false);
                            aacSecurityKeyCollection.Add(aacSecKeys);
                            sAACSecurityKeyColl.Add(aacSecKeys);
                        }
                        else
                        {
                            // A key seen again on a license already processed is that license's
                            // own key from an earlier pass, so it is not reported.
                            if (!authenticatedLicense.Contains(license))
                            {
                                if (duplicateSecKeys.Length == 0)
                                {
                                    duplicateSecKeys = duplicateSecKeys + securityKey.Name;
                                }
                                else
                                {
                                    duplicateSecKeys = duplicateSecKeys + "," + securityKey.Name;
                                }

                                // The substring check avoids listing an id twice; example: "A1",
                                // then "B2" gives "A1,B2", and a second "A1" adds nothing.
                                bool isFound = dongleIDs.Contains(license.ProgrammingId);
                                if (dongleIDs.Length == 0 && !isFound)
                                {
                                    dongleIDs = dongleIDs + license.ProgrammingId;
                                }
                                else
                                {
                                    if (!isFound)
                                    {
                                        dongleIDs = dongleIDs + "," + license.ProgrammingId;
                                    }
                                }
                            }
                        }
                    }
                    // Recording the license here, after its keys, means the next pass treats its
                    // keys as already known and stays silent about them.
                    if (!authenticatedLicense.Contains(license))
                    {
                        authenticatedLicense.Add(license);
                    }
                }
            }

            // One message lists every duplicate name and the dongle ids involved, joined by
            // commas.
            if (!string.IsNullOrEmpty(duplicateSecKeys))
            {
                MessageBox.Show(Properties.Resources.DUPSECKEY + duplicateSecKeys + Properties.Resources.DUPSECKEYFOUND + dongleIDs,
                   Properties.Resources.SECURITYKEY);
            }

            // Only keys added in this pass become rows; earlier rows stay, so dtSecurityKey only
            // grows.
            if (sAACSecurityKeyColl.Count > 0)
            {
                foreach (var item in sAACSecurityKeyColl)
                {
                    DataRow dr = dtSecurityKey.NewRow();
                    dr[Properties.Resources.DONGLENAME] = item.DongleName;
                    dr[Properties.Resources.DONGLEID] = item.DongleID;
                    dr[Properties.Resources.KEYNAME] = item.Name;
                    dtSecurityKey.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Writes the SECURITY status for one license row, checked in this order: no keys gives
        /// NONE; keys locked out gives LOCKEDOUT; a required login not done gives DONGLENOTAUTH;
        /// keys authenticated gives AUTHENTICATED; otherwise AUTHENTICATE, which is the text
        /// AuthenticateVisible looks for. It then rebinds the security key grid and clears its
        /// selection, once per license row.
        /// </summary>
        private void SetSecurityData(IAacLicense license, DataRow dr)
        {
            if (license.SecurityKeys.Count > 0)
            {
                if (license.AreSecurityKeysLockedOut)
                {
                    dr[Properties.Resources.SECURITY] = Properties.Resources.LOCKEDOUT;
                }
                else if (license.IsAuthenticationRequired && license.IsAuthenticated == false)
                {
                    dr[Properties.Resources.SECURITY] = Properties.Resources.DONGLENOTAUTH;
                }
                else if (license.AreSecurityKeysAuthenticated)
                {
                    dr[Properties.Resources.SECURITY] = Properties.Resources.AUTHENTICATED;
                }
                else
                {
                    dr[Properties.Resources.SECURITY] = Properties.Resources.AUTHENTICATE;
                }
            }
            else
            {
                dr[Properties.Resources.SECURITY] = Properties.Resources.NONE;
            }
            SetSecurityKeysDataSource();
            dataGridViewsSecurityKeys.ClearSelection();
        }

        private void btnSecurityAuthenticate_Click(object sender, EventArgs e)
        {
            //Authenticaton dialog for security key authentication
            LoadAuthenticateDlg(true);
        }

        /// <summary>
        /// Builds the three-column key table; each column's caption is its own name, so the key
        /// grid shows the names as headers.
        /// </summary>
        private DataTable GetSecurityKeysDetail()
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                dt.Columns.Add(Properties.Resources.DONGLENAME, typeof(string));
                dt.Columns[Properties.Resources.DONGLENAME].Caption = Properties.Resources.DONGLENAME;

                dt.Columns.Add(Properties.Resources.DONGLEID, typeof(string));
                dt.Columns[Properties.Resources.DONGLEID].Caption = Properties.Resources.DONGLEID;

                dt.Columns.Add(Properties.Resources.KEYNAME, typeof(string));
                dt.Columns[Properties.Resources.KEYNAME].Caption = Properties.Resources.KEYNAME;
            }
            catch
            {
            }
            return dt;
        }

        /// <summary>
        /// Binding is repeated for each license row filled; index 2 is KEYNAME, and a failure, such
        /// as too few columns, is swallowed.
        /// </summary>
        private void SetSecurityKeysDataSource()
        {
            try
            {
                dataGridViewsSecurityKeys.DataSource = dtSecurityKey;
                dataGridViewsSecurityKeys.Columns[2].MinimumWidth = 100;
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        /// <summary>
        /// Subscribed in every constructor call whatever subscribeLicEvent says; it appends new
        /// keys and does not rebuild the license grid.
        /// </summary>
        private void licenseManager_SecurityKeysChanged(object sender, EventArgs e)
        {
            this.addNewSecurityKeysToGrid();
        }
    }
}
