/*
 * Decides whether a file name names a set that the current personality does not yet hold. The
 * file's extension picks one set model type, and the method scans that type's sets for an entry
 * whose Name equals the file name. The result is true only when the extension is recognised and no
 * set of that type has that name. An unrecognised extension gives false, the same answer as a name
 * that is already taken.
 */
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        private bool IsNewGlobalSet(string extn, string fname)
        {
            // rv starts true, so a recognised extension whose set list is empty or has no match
            // returns true; each case can only clear it.
            bool rv = true;
            // A string switch matches exactly and is case-sensitive, so ".CVX" or "cvx" falls to
            // default and returns false.
            switch (extn)
            {
                case ".cvx":
                    foreach (ConvSetModel csm in CurrentPersonalityModel.GetSets<ConvSetModel>())
                    {
                        // String == is an ordinal, case-sensitive compare, so "Fire" and "fire"
                        // count as different names and a new set would be reported.
                        if (csm.Name == fname)
                        {
                            rv = false;
                            // This break leaves only the foreach; the break after the loop is what
                            // leaves the switch.
                            break;
                        }
                    }
                    break;
                case ".trx":
                    foreach (TrunkSetModel tsm in CurrentPersonalityModel.GetSets<TrunkSetModel>())
                    {
                        if (tsm.Name == fname)
                        {
                            rv = false;
                            break;
                        }
                    }
                    break;
                case ".icx":
                    foreach (IndividualCallSetModel ics in CurrentPersonalityModel.GetSets<IndividualCallSetModel>())
                    {
                        if (ics.Name == fname)
                        {
                            rv = false;
                            break;
                        }
                    }
                    break;
                case ".pcx":
                    foreach (P25ConvSetModel pcsm in CurrentPersonalityModel.GetSets<P25ConvSetModel>())
                    {
                        if (pcsm.Name == fname)
                        {
                            rv = false;
                            break;
                        }
                    }
                    break;
                case ".dcx":
                    foreach (DefaultChannelIdenSetModel dcm in CurrentPersonalityModel.GetSets<DefaultChannelIdenSetModel>())
                    {
                        if (dcm.Name == fname)
                        {
                            rv = false;
                            break;
                        }
                    }
                    break;
                case ".pgx":
                    foreach (P25GroupSetModel pgm in CurrentPersonalityModel.GetSets<P25GroupSetModel>())
                    {
                        if (pgm.Name == fname)
                        {
                            rv = false;
                            break;
                        }
                    }
                    break;
                case ".phx":
                    foreach (PhoneCallSetModel pcm in CurrentPersonalityModel.GetSets<PhoneCallSetModel>())
                    {
                        if (pcm.Name == fname)
                        {
                            rv = false;
                            break;
                        }
                    }
                    break;
                case ".eigx":
                    foreach (EdacsIpGroupSetModel eigm in CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>())
                    {
                        if (eigm.Name == fname)
                        {
                            rv = false;
                            break;
                        }
                    }
                    break;
                case ".egx":
                    foreach (EdacsGroupSetModel egm in CurrentPersonalityModel.GetSets<EdacsGroupSetModel>())
                    {
                        if (egm.Name == fname)
                        {
                            rv = false;
                            break;
                        }
                    }
                    break;
                // An unknown extension is reported as not new, so callers cannot tell it apart
                // from a duplicate name.
                default:
                    rv = false;
                    break;
            }
            return rv;
        }
    }
}
