/*
 * Describes how one CSV column maps onto a data object property, as read from a row of the
 * embedded import schema: the target property name and the mandatory, default, reference and fixed
 * settings, all kept as given and freely settable.
 */
namespace RPM2_Utilities
{
  /// <summary>
  /// Holds the csv schema mapping of a property: property name, mandatory flag, default value,
  /// reference flag and fixed flag.
  /// </summary>
  public class ImportExportData
  {
    private string propertyname;
    private bool mandatory;
    private string defaultvalue;
    private bool reference;
    private bool isfixed;

    public ImportExportData( string apropertyname, bool amandatory, string adefaultvalue, bool areference, bool aisfixed )
    {
      propertyname = apropertyname;
      mandatory    = amandatory;
      defaultvalue = adefaultvalue;
      reference    = areference;
      isfixed      = aisfixed;
    }
    public bool Isfixed
    {
      get{ return isfixed; }
      set{ isfixed = value; }
    }
    /// <summary>
    /// When true, SetaData stores the cell text and assigns it only after all rows are read,
    /// without type conversion.
    /// </summary>
    public bool Reference
    {
      get { return reference; }
      set { reference = value; }
    }

    public string Propertyname
    {
      get { return propertyname; }
      set { propertyname = value; }
    }

    public bool Mandatory
    {
      get { return mandatory; }
      set { mandatory = value; }
    }

    public string Defaultvalue
    {
      get { return defaultvalue; }
      set { defaultvalue = value; }
    }
  }
}
