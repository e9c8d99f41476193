/*
 * Marks a property with one extra alias name; several may sit on the same property, and the
 * Parser's reflection constructor gathers them alongside its OptionAttribute.
 */
using System;

namespace CommandLineParser {
  [AttributeUsage( AttributeTargets.Property , AllowMultiple = true )]
  public sealed class AliasAttribute : Attribute {
    private string text_;
    public string Text {
      get {
        return text_;
      }
    }

    /// <summary>
    /// Null and empty text are refused here, so Text is never empty when read back.
    /// </summary>
    public AliasAttribute( string text ) {
      if ( text == null ) {
        throw new ArgumentNullException( "text" );
      }      
      if ( text.Length <= 0 ) {
        throw new ArgumentOutOfRangeException( "text" ,
          "The argument \"text\" may not be the empty string." );
      }
      text_ = text;
    }
  }
}
