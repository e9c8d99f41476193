/*
 * Immutable record of one token from a command line: the full line it came from, its position in
 * that line, its text and its type. Only code inside the library can create one.
 */
using System;
using System.Globalization;

namespace CommandLineParser {
  public sealed class Token {
    private string sequence_;
    private int index_;
    private string text_;
    private TokenType type_;

    public string Sequence {
      get {
        return sequence_;
      }
    }

    public int Index {
      get {
        return index_;
      }
    }

    public string Text {
      get {
        return text_;
      }
    }

    public TokenType Type {
      get {
        return type_;
      }
    }

    internal Token( string sequence , int index , string text , TokenType type ) {
      if ( sequence == null ) {
        throw new ArgumentNullException( "sequence" );
      }      
      // An index equal to sequence.Length is allowed, so a token may sit at the very end of the
      // line; Parser.Parse quotes this index in its error messages.
      if ( index < 0 || sequence != null && index > sequence.Length ) {
        throw new ArgumentOutOfRangeException( "index" ,
         String.Format( CultureInfo.InvariantCulture , "The argument \"index\" was specified with a value \"{0}\" that is not a valid index into the string represented by the \"sequence\" argument \"{1}\"" , index , sequence ) );
      }      
      if ( text == null ) {
        throw new ArgumentNullException( "text" );
      }
      // Enum.GetValues holds only declared members, so an integer cast to TokenType that names no
      // member is refused.
      if ( Array.IndexOf( Enum.GetValues( typeof( TokenType ) ) , type ) == -1 ) {
        throw new ArgumentException( String.Format( CultureInfo.InvariantCulture , "The argument \"type\" was specified with a value \"{0}\" not found within the set of enumeration members." , type ) );
      }

      sequence_ = sequence;
      index_ = index;
      text_ = text;
      type_ = type;
    }
  }
}
