/*
 * Declares on one property the option that the Parser's reflection constructor turns into a
 * SubParser. It carries the primary alias (Text), the key the option is stored under (Key), the
 * help description and the argument arity. IsDefault and IsRequired decide whether the option
 * receives bare arguments and whether it must appear. Only one may sit on a property, and the
 * text, key and arity are all checked when the attribute is built.
 */
using System;
using System.Globalization;

namespace CommandLineParser {
  [AttributeUsage( AttributeTargets.Property , AllowMultiple = false )]
  public sealed class OptionAttribute : Attribute {
    private string text_;
    private string description_;
    private ArgumentArity arity_;
    private string key_;
    private bool default_;
    private bool required_;

    public string Text {
      get {
        return text_;
      }
    }

    public string Description {
      get {
        return description_;
      }
    }

    public string Key {
      get {
        return key_;
      }
    }

    public ArgumentArity Arity {
      get {
        return arity_;
      }
      set {
        // Enum.GetValues lists only declared members, so an integer cast to ArgumentArity that
        // names no member is refused rather than stored.
        if ( Array.IndexOf( Enum.GetValues( typeof( ArgumentArity ) ) , value ) == -1 ) {
          throw new ArgumentOutOfRangeException( "value" , String.Format( CultureInfo.InvariantCulture , "The argument \"value\" was specified with a value \"{0}\" not found within the set of enumeration members." , value ) );
        }
        arity_ = value;
      }
    }
    public bool IsDefault {
      get {
        return default_;
      }
      set {
        default_ = value;
      }
    }
    public bool IsRequired {
      get {
        return required_;
      }
      set {
        required_ = value;
      }
    }
    /// <summary>
    /// The public constructor fixes arity at Unary and both flags at false; because Arity,
    /// IsDefault and IsRequired have setters, an attribute usage changes them with named arguments.
    /// </summary>
    public OptionAttribute( string text , string key , string description )
     : this( text , key , description , ArgumentArity.Unary , false , false ) {
    }
    private OptionAttribute( string text , string key , string description , ArgumentArity arity , bool isDefault , bool isRequired ) {
      if ( text == null ) {
        throw new ArgumentNullException( "text" );
      }      
      if ( text.Length <= 0 ) {
        throw new ArgumentOutOfRangeException( "text" ,
         "The argument \"text\" may not be the empty string." );
      }
      
      if ( key == null ) {
        throw new ArgumentNullException( "key" );
      }
      
      if ( key.Length <= 0 ) {
        throw new ArgumentOutOfRangeException( "key" ,
         "The argument \"key\" may not be the empty string." );
      }

      // Unlike text and key, the description may be empty; only null is refused.
      if ( description == null ) {
        throw new ArgumentNullException( "description" );
      }
      
      if ( Array.IndexOf( Enum.GetValues( typeof( ArgumentArity ) ) , arity ) == -1 ) {
        throw new ArgumentException( String.Format( CultureInfo.InvariantCulture , "The argument \"arity\" was specified with a value \"{0}\" not found within the set of enumeration members." , arity ) );
      }

      text_ = text;
      key_ = key;
      description_ = description;
      arity_ = arity;
      // Both flags are copied as given; the Parser constructor reads them after building the
      // SubParser to decide whether to call SetAsDefault or SetAsRequired.
      default_ = isDefault;
      required_ = isRequired;
    }
  }
}
