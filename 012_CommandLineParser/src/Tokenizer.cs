using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

namespace CommandLineParser {
  /// <summary>
  /// Splits a command line at white space outside double quotes; the quotes are dropped. A bare
  /// token is an option only when it looks like one: "-", "--" or "/" and then one alias (as
  /// SubParser.VetAlias allows) with an optional ":" or "=". So "/tmp/file" or "-" stays an
  /// argument, and a quoted token always does. A bare "--" is the parse delimiter.
  /// </summary>
  public static class Tokenizer {
    private static Regex optionExpression_ = new Regex( "^(?:-{1,2}|/)(?:\\?|(?i:[a-z0-9][a-z0-9_-]*))[:=]?$" , RegexOptions.Compiled );

    public static Token[] Tokenize( string commandLine , TokenizationOptions options ) {
      ArrayList tokens = new ArrayList();
      StringBuilder text = new StringBuilder();
      int start = -1;
      bool quoted = false, inQuotes = false;
      for ( int index = 0 ; index <= commandLine.Length ; ++index ) {
        char c = index < commandLine.Length ? commandLine[index] : ' ';
        if ( !inQuotes && char.IsWhiteSpace( c ) ) {
          if ( start >= 0 ) {
            string t = text.ToString();
            TokenType type = quoted ? TokenType.ArgumentSpecifier : t == "--" ? TokenType.ParseDelimiter : optionExpression_.IsMatch( t ) ? TokenType.OptionSpecifier : TokenType.ArgumentSpecifier;
            tokens.Add( new Token( commandLine , start , t , type ) );
            text.Length = 0;
            start = -1;
            quoted = false;
          }
          continue;
        }
        if ( start < 0 ) {
          start = index;
        }
        if ( c == '"' ) {
          inQuotes = !inQuotes;
          quoted = true;
        }
        else {
          text.Append( c );
        }
      }
      Token[] result = new Token[tokens.Count];
      tokens.CopyTo( result );
      return result;
    }
  }
}
