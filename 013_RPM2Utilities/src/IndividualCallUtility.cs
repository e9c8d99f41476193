using System.Collections.Generic;
using System.Linq;

namespace RPM2_Utilities
{
  /// <summary>
  /// Individual call validation utilities.
  /// </summary>
  public static class IndividualCallUtility
  {
    /// <summary>
    /// Validates unit ID's.
    /// </summary>
    /// <param name="callList">List of calls to validate.</param>
    /// <param name="global">Sweeps 100% of list or checks only a subset.</param>
    public static void ValidateUnitID( List<IIndividualCall> callList, bool global )
    {
      if ( callList == null )
      {
        return;
      }

      if ( global )
      {
        foreach ( IIndividualCall call in callList )
        {
          // A call with a nonzero ID and Allcall set is never reported as a duplicate, and it is
          // also left out of the comparison set below.
          if ( call.UnitId != 0 && call.Allcall )
          {
            call.RaiseErrorForUnitID( false, ErrorHandlingForRadios.ALL_Radio );
            continue;
          }

          // The mask starts as ALL_Radio. Since RaiseErrorForUnitID receives errorMask != 0, this
          // assumes ALL_Radio is 0, or a call with no match would report an error.
          ErrorHandlingForRadios errorMask = ErrorHandlingForRadios.ALL_Radio;

          // The comparison excludes the call itself by reference, calls with unit ID 0 and Allcall
          // entries. This is O(n²) over the list.
          foreach ( IIndividualCall checkCall in callList.Where( a => a != call && a.UnitId != 0 && !a.Allcall ).ToList() )
          {
            if(call.UnitId == checkCall.UnitId && call.Digital == checkCall.Digital && call.P25Encrypted == checkCall.P25Encrypted )
             {
                // The global sweep applies the same clash rules as the subset check.
                errorMask |= ErrorHandlingForRadios.ID_XG100M_CH721_Radio ;
             }
             errorMask |= ClashMask( call, checkCall );
          }

          call.RaiseErrorForUnitID( errorMask != 0, errorMask );
        }
      }

      else
      {
        foreach ( IIndividualCall call in callList )
        {
          if ( call.UnitId != 0 && call.Allcall )
          {
            call.RaiseErrorForUnitID( false, ErrorHandlingForRadios.ALL_Radio );
            continue;
          }

          ErrorHandlingForRadios errorMask = ErrorHandlingForRadios.ALL_Radio;

          foreach ( IIndividualCall checkCall in callList.Where( a => a != call && a.UnitId != 0 && !a.Allcall ).ToList() )
          {
            //checkCall address logic is different for ID_XG100M_CH721_Radio and ID_XG100M_CH100_Radio
            if(call.UnitId == checkCall.UnitId && call.Digital == checkCall.Digital && call.P25Encrypted == checkCall.P25Encrypted )
             {
                errorMask = ErrorHandlingForRadios.ID_XG100M_CH721_Radio ;
             }
             errorMask |= ClashMask( call, checkCall );
          }

          call.RaiseErrorForUnitID( errorMask != 0, errorMask );
        }
      }
    }

    /// <summary>
    /// The radios on which two calls clash by the CH100 rule and by the rule of the XG and XL
    /// models; each sweep applies the CH721 rule itself.
    /// </summary>
    private static ErrorHandlingForRadios ClashMask( IIndividualCall call, IIndividualCall checkCall )
    {
      ErrorHandlingForRadios errorMask = ErrorHandlingForRadios.ALL_Radio;
      // CH100 ignores the Digital flag and matches on unit ID and encryption only.
      if ( call.UnitId == checkCall.UnitId && call.P25Encrypted == checkCall.P25Encrypted )
      {
        errorMask |= ErrorHandlingForRadios.ID_XG100M_CH100_Radio;
      }
      // For these models, analog calls clash on ID alone. Digital calls also need matching
      // P25Encrypted.
      if ( call.UnitId == checkCall.UnitId && call.Digital == checkCall.Digital
           && ( !call.Digital || call.P25Encrypted == checkCall.P25Encrypted ) )
      {
        errorMask |= ErrorHandlingForRadios.ID_XG25M_Radio
                   | ErrorHandlingForRadios.ID_XG25_SCAN_Radio
                   | ErrorHandlingForRadios.ID_XG25_SYS_Radio
                   | ErrorHandlingForRadios.ID_XG75_SCAN_Radio
                   | ErrorHandlingForRadios.ID_XG75_SYS_Radio
                   | ErrorHandlingForRadios.ID_XG75PE_SYS_Radio
                   | ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio
                   | ErrorHandlingForRadios.ID_XG75M_Radio
                   | ErrorHandlingForRadios.ID_XG15_SYS_Radio
                   | ErrorHandlingForRadios.ID_XL200_Radio
                   | ErrorHandlingForRadios.ID_XL200M_Radio
                   | ErrorHandlingForRadios.ID_XL185P_Radio
                   | ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio
                   | ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio;
      }
      return errorMask;
    }
  }
}
