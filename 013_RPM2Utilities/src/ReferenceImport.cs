/*
 * Holds one deferred assignment collected by SetaData: the record, the name of its property and
 * the cell text to store there once every row has been read.
 */
namespace RPM2_Utilities
{
  public class ReferenceImport
  {
    private object propertyobject;
    private string propertyname;
    private string propertyvalue;

    public ReferenceImport( object apropertyobject, string apropertyname, string apropertyvalue )
    {
      propertyobject = apropertyobject;
      propertyname   = apropertyname;
      propertyvalue  = apropertyvalue;
    }

    public object Propertyobject
    {
      get { return propertyobject; }
      set { propertyobject = value; }
    }

    public string Propertyname
    {
      get { return propertyname; }
      set { propertyname = value; }
    }

    public string Propertyvalue
    {
      get { return propertyvalue; }
      set { propertyvalue = value; }
    }
  }
}
