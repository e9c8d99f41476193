/*
 * Fills data objects by reflection from the rows of a DataTable read from CSV. A mapping from CSV
 * column header to property, read from an embedded import schema for each object type, guides
 * which cells go where. SetaData walks the rows and creates one record per row through the
 * object's AddData method. Rows with a Types value become parent records and rows without one
 * become children of the latest parent. Each cell is converted to its property's type, while
 * reference properties are deferred until all rows are done. Static fields hold the cached parent
 * and child mappings and the records created for system rows, so they are shared by all callers
 * and persist between imports.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows;
using RPM2_Utilities.CsvHelper;
using RPM2_Utilities.Properties;
using System.Reflection;
using System.ComponentModel;
using System.Linq;

namespace RPM2_Utilities
{    
  public class ImportBase
  {
    /// <summary>
    /// Cached mapping for parent records; while null, SetaData builds it from the type of the first
    /// parent record it creates.
    /// </summary>
    static private Dictionary<string, ImportExportData> parentpropertyname = null;
    /// <summary>
    /// Cached mapping for child records; while it is null every row is treated as a parent, so
    /// child rows are recognised only after GetChildDetails has loaded it.
    /// </summary>
    static private Dictionary<string, ImportExportData> childpropertyname  = null;
    /// <summary>
    /// Set by SetaData to the parent record that child rows are being added to; other code reads it
    /// through the property.
    /// </summary>
    static private object _currentIndividualAddDataObject                  = null;
    /// <summary>
    /// Records created for rows whose element type is one of the system types; the list grows
    /// across calls until ClearSelectedSystemAddDataObjects empties it.
    /// </summary>
    static private List<object> _selectedSystemAddDataObjects              = new List<object>();

    public ImportBase()
    {
    }

    public string _ScreenType { get; set; }

    public static object CurrentIndividualAddDataObject
    {
      get { return _currentIndividualAddDataObject; }
      set { _currentIndividualAddDataObject = value; }
    }

    public static List<object> SelectedSystemAddDataObjects
    {
      get { return _selectedSystemAddDataObjects; }
    }

    public static void ClearSelectedSystemAddDataObjects()
    {
      _selectedSystemAddDataObjects.Clear();
    }

    /// <summary>
    /// Resets the parent cache before loading, so the mapping is always rebuilt for the given type
    /// and then reused by SetaData.
    /// </summary>
    public static Dictionary<string, ImportExportData> GetParentDetails( Type parenttype )
    {
      parentpropertyname = null;
      GetAttributes( parenttype, ref parentpropertyname );
      return parentpropertyname;
    }

    /// <summary>
    /// Loading the child mapping is what makes SetaData tell parent rows from child rows by their
    /// Types cell.
    /// </summary>
    public static Dictionary<string, ImportExportData> GetChildDetails( Type childtype )
    {
      childpropertyname = null;
      GetAttributes( childtype, ref childpropertyname );
      return childpropertyname;
    }

    /// <summary>
    /// Sets the a data object filed value by reading data table from csv file.
    /// Also, handles multiple records reading scenario.
    /// </summary>
    /// <param name="data">currently data-object, either parent or child object. </param>
    /// <param name="table">currently read record from csv throught table callback hander</param>
    public static void SetaData( object data, DataTable table )
    {
      bool parentmode = true;
      Dictionary<string, ImportExportData> currentpropname = null;
      object currentdata                                   = data;
      object tmpparent                                     = null;
      // Reference values gathered from every row, assigned only after the whole table has been
      // read.
      var referenceImports = new List<ReferenceImport>();

      for (int i = 0; i < table.Rows.Count; i++)
      {
        // A row is a parent when no child mapping is loaded or its Types cell is not empty, so a
        // table read with a child mapping needs a Types column; rows with Types "A", "", "" give
        // one parent record followed by two child records added to it.
        if (childpropertyname == null)
        {
          currentdata = data;
          parentmode = true;
        }
        else if (childpropertyname != null && table.Rows[i]["Types"].ToString() != "")
        {
          currentdata = data;
          parentmode = true;
        }
        else
        {
          parentmode = false;
          // Without an earlier parent row, currentdata keeps whatever the previous row left,
          // initially data.
          if (tmpparent != null)
          {
            currentdata = tmpparent;
            _currentIndividualAddDataObject = tmpparent;
          }
        }

        if (currentdata != null)
        {
          // AddData must be a public parameterless method on the current object; its return value
          // is the new record that this row's cells are written to.
          currentdata = currentdata.GetType().GetMethod("AddData").Invoke(currentdata, null);
        }

        //  Determine if the current datum is a "System" type and therefore if we need to hold on to and
        //  preserve it for later
        if (currentdata != null)
        {
          object currentElement = null;
          // CurrentElement must be a public field; when its value has a Type property, that value
          // decides whether the record is kept as a system entry.
          currentElement = currentdata.GetType().GetField("CurrentElement").GetValue(currentdata);
          if (currentElement != null && (currentElement.GetType().GetProperty("Type")) != null)
          {
            String systemType = Convert.ToString(currentElement.GetType().GetProperty("Type").GetValue(currentElement));
            if (systemType == "TRUNKED"   ||  systemType == "CONVENTIONAL"  ||  systemType == "P25CONVSYS"  ||
                systemType == "EASYS"     ||  systemType == "P25TRKSYS"     ||  systemType == "OPENSKYSYS"   ||  systemType == "BEONSYS" || systemType == "MCPTTSYS")
            {
              _selectedSystemAddDataObjects.Add(currentdata);
            }
          }

          if (parentmode)
          {
            if (parentpropertyname == null)
            {
              GetAttributes(currentdata.GetType(), ref parentpropertyname);
            }

            currentpropname = parentpropertyname;
            // Child rows that follow call AddData on this new record rather than on data.
            tmpparent       = currentdata;
          }
          else
          {
            if (childpropertyname == null)
            {
              GetAttributes(currentdata.GetType(), ref childpropertyname);
            }

            currentpropname = childpropertyname;
          }

          // Each mapped header is handled in its own try, so one bad cell is logged and the
          // remaining properties of the row are still set.
          foreach (string pname in currentpropname.Keys)
          {
            try
            {
              // Older headers are renamed to the current one before lookup; once renamed, the old
              // header is gone and later passes skip this step.
              if (table.Columns.Contains(Translator.Translate.Translate("VIDAIDCapable").ToString()))
              {
                int index1 = table.Columns.IndexOf(Translator.Translate.Translate("VIDAIDCapable").ToString());
                table.Columns[index1].ColumnName = Translator.Translate.Translate("VidaProvisioningCapable").ToString();
              }

              else if (table.Columns.Contains(Translator.Translate.Translate("VIDAProCapable").ToString()))
              {
                int index2 = table.Columns.IndexOf(Translator.Translate.Translate("VIDAProCapable").ToString());
                table.Columns[index2].ColumnName = Translator.Translate.Translate("VidaProvisioningCapable").ToString();
              }
              if (table.Columns.Contains(pname))
              {
                Object csvvalue = table.Rows[i][pname];

                // Non-reference cells are converted to the property's type here; mapped properties
                // the record does not have are skipped without a log entry.
                if (currentpropname[pname].Reference == false)
                {
                  var property = currentdata.GetType().GetProperty(currentpropname[pname].Propertyname);

                  if (property != null)
                  {
                    if (property.PropertyType == typeof (bool))
                    {
                      // Text other than true or false makes Convert.ToBoolean throw, so the
                      // property keeps its value and the error is logged.
                      csvvalue = Convert.ToBoolean(csvvalue);
                    }
                    else if (property.PropertyType == typeof (int))
                    {
                      int result;
                      // Text that does not parse becomes 0 instead of failing: "12" gives 12,
                      // while "" or "abc" gives 0.
                      csvvalue = Int32.TryParse(csvvalue.ToString(), out result) ? result : 0;
                    }
                    else if (property.PropertyType == typeof(double))
                    {
                      // Parsed with the current culture's number format; text that does not parse
                      // throws and is logged.
                      csvvalue = Convert.ToDouble(csvvalue);
                    }

                    if (property.PropertyType.IsEnum)
                    {
                      // Enum cells hold a member's Description text, and each member whose
                      // description equals the cell is assigned, so with duplicates the last match
                      // wins and with no match the property is unchanged; a member without
                      // DescriptionAttribute throws and is logged.
                      foreach (object value in Enum.GetValues(property.PropertyType))
                      {
                        if (((DescriptionAttribute) property.PropertyType.GetMember(value.ToString()).First().GetCustomAttribute(typeof (DescriptionAttribute))).Description == csvvalue.ToString())
                        {
                          property.SetValue(currentdata, value);
                        }
                      }
                      // Skips the general assignment below, which would try to store the raw text
                      // in an enum property.
                      continue;
                    }

                    property.SetValue(currentdata, csvvalue);
                  }
                }
                else
                {
                  // Stored as text and assigned later without conversion, so a reference property
                  // must accept a string.
                  referenceImports.Add(new ReferenceImport(currentdata, currentpropname[pname].Propertyname, csvvalue.ToString()));
                }
              }
              else
              {
                // A mapped header absent from the table is logged at Info level and the property
                // is left as AddData created it.
                Logger.Log(RPMLogType.Info, "ImportBase.SetaData(data, table)", "Table did not contain column [" + pname +
                           "] as listed in currentpropname.Keys - ignoring.");
              }
            }

            catch (Exception ex)
            {
              Logger.Log(RPMLogType.Error, "Import issue1", ex.Message + "\n" + ex.StackTrace);
            }
          }
        }
      }

      // References are assigned in row order; a failure on one is logged and the rest still run.
      if (referenceImports.Count > 0)
      {
        foreach ( ReferenceImport referenceImport in referenceImports )
        {
          try
          {
            referenceImport.Propertyobject.GetType().GetProperty(referenceImport.Propertyname).SetValue(referenceImport.Propertyobject, referenceImport.Propertyvalue);
          }
          catch (Exception ex)
          {
            Logger.Log(RPMLogType.Error, "Import issue2", ex.Message + "\n" + ex.StackTrace);
          }
        }
      }
    }

    /// <summary>
    /// Gets attributes from csv file according to current data object.
    /// </summary>
    /// <param name="data">Data object type e.g Seat, Extension, etc..</param>
    /// <param name="propertyname">Dictionary of filed name to ImportExportData class type.</param>
    private static void GetAttributes( Type data, ref Dictionary<string, ImportExportData> propertyname )
    {
      // Builds only when the target is still null, so a cache that is already filled is kept even
      // if it was built for another type.
      if ( (propertyname == null) && (data != null) )
      {
        propertyname = new Dictionary<string, ImportExportData>();
        GetCSVAttributes( data, ref propertyname );
      }
    }

    /// <summary>
    /// Creates a data table from the embedded import schema.
    /// </summary>
    /// <param name="data">data object, either parent or child object.</param>
    /// <param name="propertyname">Dictionary of filed name to ImportExportData class type.</param>
    private static void GetCSVAttributes( Type data, ref Dictionary<string, ImportExportData> propertyname )
    {
      if ( data != null )
      {
        // The embedded schema is parsed afresh on every call; its columns are type name, CSV
        // header, property name, mandatory, default value, reference and fixed.
        var reader         = new CsvReader( Encoding.ASCII, Resources.ImportSchema );
        DataTable readtable = reader.ReadIntoDataTable();

        if ( readtable != null )
        {
          foreach ( var row in readtable.Rows )
          {
            // Matches the type's short Name without namespace, so two types with the same name
            // share schema rows; a header repeated for one type makes Add throw.
            if ( ( ( DataRow ) row )[0].ToString() == data.Name.ToString() )
            {
              propertyname.Add( ( ( DataRow ) row )[1].ToString(), new ImportExportData( ( ( DataRow ) row )[2].ToString(), Convert.ToBoolean( ( ( DataRow ) row )[3] ), ( ( DataRow ) row )[4].ToString(), Convert.ToBoolean( ( ( DataRow ) row )[5] ), Convert.ToBoolean( ( ( DataRow ) row )[6] ) ) );
            }
          }
        }

        reader.Dispose();
      }
    }

    /// <summary>
    /// Sets a new data object which contains overrides contents into old data object.
    /// </summary>
    /// <param name="olddata">old object i.e. parent or child object.</param>
    /// <param name="newdata">new datta with override content.</param>
    public static void SetOverrideProperty( object olddata, object newdata )
    {
      // A fresh local mapping, so the static caches are neither used nor changed here.
      Dictionary<string, ImportExportData> propertyname = null;
      GetAttributes( newdata.GetType(), ref propertyname );

      // Every mapped property is copied, reference ones included, each converted to the old
      // object's property type; Convert.ToInt32 throws on bad text here rather than falling back
      // to 0, leaving that property unchanged and logging the error.
      foreach ( string pname in propertyname.Keys )
      {
        try
        {
          object newvalue = newdata.GetType().GetProperty( propertyname[pname].Propertyname ).GetValue( newdata );

          if ( olddata.GetType().GetProperty( propertyname[pname].Propertyname ).PropertyType == typeof( bool ) )
          {
            newvalue = Convert.ToBoolean( newvalue );
          }
          else if ( olddata.GetType().GetProperty( propertyname[pname].Propertyname ).PropertyType == typeof( int ) )
          {
            newvalue = Convert.ToInt32( newvalue );
          }
          else if ( olddata.GetType().GetProperty( propertyname[pname].Propertyname ).PropertyType == typeof( double ) )
          {
            newvalue = Convert.ToDouble( newvalue );
          }

          olddata.GetType().GetProperty( propertyname[pname].Propertyname ).SetValue( olddata, newvalue );
        }

        catch ( Exception ex )
        {
          Logger.Log( RPMLogType.Error, "Import issue", ex.Message + "\n" + ex.StackTrace );
        }
      }
    }

    /// <summary>
    /// Sets a new data object which contains overrides contents into old data object.
    /// </summary>
    /// <param name="olddata">old object i.e. parent or child object.</param>
    /// <param name="newdata">new datta with override content.</param>
    /// <param name="attributetype">Attribute Type.</param>
    public static void SetOverrideProperty( object olddata, object newdata, Type attributetype )
    {
      Dictionary<string, ImportExportData> propertyname = null;
      // The schema is looked up for attributetype, while properties are read and written by name
      // on the two objects, so one type's mapping can drive a copy between objects of other types.
      GetAttributes( attributetype, ref propertyname );
      foreach ( string pname in propertyname.Keys )
      {
        try
        {
          object newvalue = newdata.GetType().GetProperty( propertyname[pname].Propertyname ).GetValue( newdata );

          if ( olddata.GetType().GetProperty( propertyname[pname].Propertyname ).PropertyType == typeof( bool ) )
          {
            newvalue = Convert.ToBoolean( newvalue );
          }
          else if ( olddata.GetType().GetProperty( propertyname[pname].Propertyname ).PropertyType == typeof( int ) )
          {
            newvalue = Convert.ToInt32( newvalue );
          }
          else if ( olddata.GetType().GetProperty( propertyname[pname].Propertyname ).PropertyType == typeof( double ) )
          {
            newvalue = Convert.ToDouble( newvalue );
          }

          olddata.GetType().GetProperty( propertyname[pname].Propertyname ).SetValue( olddata, newvalue );
        }

        catch ( Exception ex )
        {
          Logger.Log( RPMLogType.Error, "Import issue", ex.Message + "\n" + ex.StackTrace );
        }
      }
    }
  }
}
