namespace RPM2_Utilities
{   
  /// <summary>
  /// Holds error(cheking variables) like filed error, cell name, and error description for all import type  
  /// Base class
  /// </summary>
  public class ImportErrorBase
  {  
   string cell ;
   string field;
   string error;
   public ImportErrorBase()
    {
   }

   public string Name
    {
    get { return cell;}
    set { this.cell = value;}
    }

    public string Field
    {
    get {return this.field;}
    set { this.field = value;}
    }

    public string Error
    {
    get { return error;}
    set { error = value;}
    }
  }
}
