/*
 * Converts the strings a SubParser delivers into the type of one writable property and assigns
 * them to that property on a fixed object; the Parser's reflection path attaches it to each
 * SubParser as the event handler. The constructor checks that the property type is one of the
 * supported types and that the property has a public setter, and Handler then picks a conversion
 * by type. With arguments, each one is converted and set in turn, so the last one wins. Without
 * arguments, a fixed value such as true for bool or zero for numbers is set. A failed conversion
 * sets the sending SubParser's Error flag instead of throwing.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace CommandLineParser {
  internal sealed class PropertyInvokingParsedEventHandler {
    /// <summary>
    /// Matches an optional sign followed either by a b, c or x prefix (optionally led by 0,
    /// case-insensitive) with binary, octal or hexadecimal digits, or by plain decimal digits; for
    /// "-0x1F" the groups are sign "-" and hexadecimal "1F".
    /// </summary>
    private static Regex integralConstantExpression_ = new Regex( "^(?:(?<sign>[-+]{0,1})(?:(?:0{0,1}(?i:b|c|x))(?:(?<binary>(?<=(?i:b))[01]+(?=$))|(?<octal>(?<=(?i:c))[0-7]+(?=$))|(?<hexadecimal>(?<=(?i:x))[\\dA-Fa-f]+(?=$)))))|^(?:(?<sign>[-+]{0,1})(?:(?<decimal>\\d+(?=$))))" , RegexOptions.Compiled );
    /// <summary>
    /// Matches "+", "t" or "true" in any case; the {0,1} also lets an empty argument count as true.
    /// </summary>
    private static Regex booleanTrueExpression_ = new Regex( "^(?i:\\+|t|true){0,1}$" , RegexOptions.Compiled );
    /// <summary>
    /// Matches "-", "f" or "false" in any case.
    /// </summary>
    private static Regex booleanFalseExpression_ = new Regex( "^(?i:-|f|false)$" , RegexOptions.Compiled );
    private EventHandler<ParsedEventArgs> handler_;
    private object instance_;
    private PropertyInfo info_;

    public EventHandler<ParsedEventArgs> ParsedEventHandlerDelegate {
      get { return handler_; }
    }

    /// <summary>
    /// The sender must be the SubParser that raised the event, because failures are reported by
    /// setting its Error flag, which Parser.Parse reads right after the call.
    /// </summary>
    internal void Handler( object sender , ParsedEventArgs e ) { 
      if ( sender == null ) {
        throw new ArgumentNullException( "sender" );
      }      
      if ( e == null ) {
        throw new ArgumentNullException( "e" );
      }
      SubParser subParser = sender as SubParser;
      if ( subParser == null ) {
        throw new ArgumentException( String.Format( CultureInfo.InvariantCulture , "The argument \"sender\" was specified with an object reference that cannot be cast to SubParser. The object reference specified was of type \"{0}\"." , sender.GetType() ) );
      }
      bool error = false;
      string[] arguments = e.GetArguments();
      if ( arguments != null ) {
        for ( int index = 0 ; index < arguments.Length ; ++index ) {
          string argument = arguments[index];
          // For integral types, text the regex accepts is parsed into a long and then converted,
          // so "0x10" gives 16 and "-c17" gives -15; text the regex rejects is tried with
          // Convert.ChangeType directly.
          if ( info_.PropertyType == typeof( byte ) || info_.PropertyType == typeof( short ) || info_.PropertyType == typeof( int ) || info_.PropertyType == typeof( long ) || info_.PropertyType == typeof( sbyte ) || info_.PropertyType == typeof( ushort ) || info_.PropertyType == typeof( uint ) || info_.PropertyType == typeof( ulong ) ) {
            object[] parameters = new object[1];
            if ( integralConstantExpression_.IsMatch( argument ) ) {
              Match match = integralConstantExpression_.Match( argument );
              string sign = match.Groups["sign"].Value;
              string dec = match.Groups["decimal"].Value;
              string bin = match.Groups["binary"].Value;
              string oct = match.Groups["octal"].Value;
              string hex = match.Groups["hexadecimal"].Value;
              try {
                // Only one digit group can be non-empty, so the concatenation is that group, and
                // the base is picked from whichever group it was.
                long value = Convert.ToInt64( dec + bin + oct + hex , hex.Length > 0 ? 16 : oct.Length > 0 ? 8 : bin.Length > 0 ? 2 : 10 );
                if ( sign.Length > 0 && sign[0] == '-' ) {
                  // checked makes negating long.MinValue throw, which the empty catch turns into a
                  // conversion failure.
                  value = checked( value * -1L );
                }
                // Going through the invariant string lets ChangeType range-check against the
                // target type, so -1 for a byte property or 300 for an sbyte property throws and
                // leaves parameters[0] null.
                parameters[0] = Convert.ChangeType( value.ToString( CultureInfo.InvariantCulture ) , info_.PropertyType , CultureInfo.InvariantCulture );
              }
              catch {
              }
            }
            else {
              try {
                parameters[0] = Convert.ChangeType( argument , info_.PropertyType , CultureInfo.InvariantCulture );
              }
              catch {
              }
            }
            // A null slot means every conversion attempt failed. The loop stops at the first
            // failing argument, so earlier arguments have already been assigned.
            if ( parameters[0] != null ) {
              info_.GetSetMethod().Invoke( instance_ , parameters );
            }
            else {
              error = true;
              break;
            }
          }
          else if ( info_.PropertyType == typeof( bool ) ) {
            object[] parameters = new object[1];
            // Anything neither regex accepts is left to ChangeType, which parses True or False
            // text.
            if ( booleanTrueExpression_.IsMatch( argument ) ) {
              parameters[0] = true;
            }
            else if ( booleanFalseExpression_.IsMatch( argument ) ) {
              parameters[0] = false;
            }
            else {
              try {
                parameters[0] = Convert.ChangeType( argument , info_.PropertyType , CultureInfo.InvariantCulture );
              }
              catch {
              }
            }
            if ( parameters[0] != null ) {
              info_.GetSetMethod().Invoke( instance_ , parameters );
            }
            else {
              error = true;
              break;
            }
          }
          else if ( info_.PropertyType.IsEnum ) {
            object[] parameters = new object[1];
            try { 
              // Enum.Parse with ignoreCase true accepts member names in any case and numeric text;
              // the GetValues check keeps only values that are declared members.
              object value = Enum.Parse( info_.PropertyType , argument , true );
              if ( Array.IndexOf( Enum.GetValues( info_.PropertyType ) , value ) != -1 ) {
                parameters[0] = value;
              }
              else {
                object[] names = Enum.GetNames(info_.PropertyType);
                if ( Array.IndexOf<object>( names , value ) != -1 ) { 
                  parameters[0] = value;
                }
              }
            }
            catch ( ArgumentException ) {
            }
            if ( parameters[0] != null ) {
              info_.GetSetMethod().Invoke( instance_ , parameters );
            }
            else {
              error = true;
              break;
            }
          }
          else if ( info_.PropertyType == typeof( char ) || info_.PropertyType == typeof( DateTime ) || info_.PropertyType == typeof( decimal ) || info_.PropertyType == typeof( double ) || info_.PropertyType == typeof( float ) ) {
            object[] parameters = new object[1];
            try {
              parameters[0] = Convert.ChangeType( argument , info_.PropertyType , CultureInfo.InvariantCulture );
            }
            catch {
            }
            if ( parameters[0] != null ) {
              info_.GetSetMethod().Invoke( instance_ , parameters );
            }
            else {
              error = true;
              break;
            }
          }
          else if ( info_.PropertyType == typeof( string ) ) {
            object[] parameters = new object[1];
            parameters[0] = argument;
            info_.GetSetMethod().Invoke( instance_ , parameters );
          }
        }
      }
      else {
        object[] parameters = new object[1];
        if ( info_.PropertyType == typeof( bool ) ) {
          parameters[0] = true;
        }
        else if ( info_.PropertyType == typeof( byte ) ) {
          parameters[0] = ( byte )0;
        }
        else if ( info_.PropertyType == typeof( char ) ) {
          parameters[0] = '\0';
        }
        else if ( info_.PropertyType == typeof( DateTime ) ) {
          // new DateTime() is DateTime.MinValue.
          parameters[0] = new DateTime();
        }
        else if ( info_.PropertyType == typeof( decimal ) ) {
          parameters[0] = 0.0m;
        }
        else if ( info_.PropertyType == typeof( double ) ) {
          parameters[0] = 0.0;
        }
        else if ( info_.PropertyType == typeof( short ) ) {
          parameters[0] = ( short )0;
        }
        else if ( info_.PropertyType == typeof( int ) ) {
          parameters[0] = 0;
        }
        else if ( info_.PropertyType == typeof( long ) ) {
          parameters[0] = 0L;
        }
        else if ( info_.PropertyType == typeof( sbyte ) ) {
          parameters[0] = ( sbyte )0;
        }
        else if ( info_.PropertyType == typeof( float ) ) {
          parameters[0] = ( float )0;
        }
        else if ( info_.PropertyType == typeof( string ) ) {
          parameters[0] = String.Empty;
        }
        else if ( info_.PropertyType == typeof( ushort ) ) {
          parameters[0] = ( ushort )0;
        }
        else if ( info_.PropertyType == typeof( uint ) ) {
          parameters[0] = 0U;
        }
        else if ( info_.PropertyType == typeof( ulong ) ) {
          parameters[0] = 0UL;
        }
        else if ( info_.PropertyType.IsEnum ) {
          // Enum.GetNames orders names by their underlying values; an enum with no members leaves
          // the slot null and marks an error.
          IEnumerator enumerator = Enum.GetNames( info_.PropertyType ).GetEnumerator();
          if ( enumerator.MoveNext() ) {
            string name = enumerator.Current as string;
            try {
              parameters[0] = Enum.Parse( info_.PropertyType , name , true );
            }
            catch ( ArgumentException ) {
            }
          }
        }
        if ( parameters[0] != null ) {
          info_.GetSetMethod().Invoke( instance_ , parameters );
        }
        else { 
          error = true;
        }
      }
      // The handler only raises the flag; it does not clear one set earlier.
      if ( error ) {
        subParser.Error = true;
      }
    }
   
    /// <summary>
    /// Validates once so Handler can assume a supported type and a public setter. GetSetMethod()
    /// with no argument returns only a public setter, so a property whose setter is not public is
    /// refused as well.
    /// </summary>
    public PropertyInvokingParsedEventHandler( object instance , PropertyInfo info ) {
      if ( instance == null ) {
        throw new ArgumentNullException( "instance" );
      }
      if ( info == null ) {
        throw new ArgumentNullException( "info" );
      }
      if ( info.PropertyType != typeof( bool ) && info.PropertyType != typeof( byte ) && info.PropertyType != typeof( char ) && info.PropertyType != typeof( DateTime ) && info.PropertyType != typeof( decimal ) && info.PropertyType != typeof( double ) && info.PropertyType != typeof( short ) && info.PropertyType != typeof( int ) && info.PropertyType != typeof( long ) && info.PropertyType != typeof( sbyte ) && info.PropertyType != typeof( float ) && info.PropertyType != typeof( string ) && info.PropertyType != typeof( ushort ) && info.PropertyType != typeof( uint ) && info.PropertyType != typeof( ulong ) && !info.PropertyType.IsEnum) {
        throw new ArgumentException( String.Format( CultureInfo.InvariantCulture , "The argument \"info\" was specified such that info.PropertyType has a value of \"{0}\" which specifies a conversion that cannot be performed." , info.PropertyType ) );
      }
      if ( !info.CanWrite || info.GetSetMethod() == null ) {
        throw new ArgumentException( "The argument \"info\" was specified such that info.CanWrite has a value of \"False\"." );
      }
      instance_ = instance;
      info_ = info;
      // Created once and exposed through ParsedEventHandlerDelegate so the SubParser can subscribe
      // it to its event.
      handler_ = new EventHandler<ParsedEventArgs>( Handler );
    }
  }
}
