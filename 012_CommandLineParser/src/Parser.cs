/*
 * Holds SubParsers under caller-chosen keys, plus two side tables marking which of them take bare
 * arguments and which must be seen, and drives them over a tokenized command line. Parse
 * tokenizes, checks that the first token is an argument, then walks the rest. Bare arguments go to
 * every default SubParser, option tokens are offered to each SubParser until one consumes them,
 * and a ParseDelimiter token stops the walk. The reflection constructor builds the tables from
 * OptionAttribute and AliasAttribute on an object's properties, so parsing writes straight into
 * that object. Any error or unmet requirement ends in a FormatException that embeds Usage.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace CommandLineParser {
  public sealed class Parser {
    /// <summary>
    /// Maps each key to its SubParser; defaultOptions_ and requiredOptions_ hold subsets of the
    /// same entries under the same keys.
    /// </summary>
    private Hashtable options_ = new Hashtable();
    private Hashtable defaultOptions_ = new Hashtable();
    private Hashtable requiredOptions_ = new Hashtable();
    /// <summary>
    /// Tokens from the last Parse call, null before the first; GetTokens hands out a copy.
    /// </summary>
    private ArrayList tokens_ = null;

    /// <summary>
    /// Lists each SubParser under its first alias in sorted order, with its remaining aliases
    /// sorted beneath it. Names longer than one character get a double dash, so alias "v" prints as
    /// -v: and "verbose" as --verbose:, padded to 20 columns before the description.
    /// </summary>
    public string Usage {
      get {
        StringBuilder builder = new StringBuilder();
        if ( options_.Count > 0 ) {
          builder.AppendFormat( "Usage:{0}{1} <options>{0}Options List:{0}" , Environment.NewLine , AppDomain.CurrentDomain.FriendlyName );
          SubParser parser = null;
          string[] aliases = null;
          ArrayList sortedKeys = new ArrayList( options_.Count );
          Hashtable keyToParser = new Hashtable( options_.Count ); 
          foreach ( DictionaryEntry entry in options_ ) {
            parser = entry.Value as SubParser;
            if ( parser != null ) {
              aliases = parser.GetAliases();
              // A SubParser whose alias list is missing or whose first alias is empty is left out
              // of the listing entirely.
              if ( aliases != null && aliases.Length > 0 && aliases[0] != null && aliases[0].Length > 0 ) {
                sortedKeys.Add( aliases[0] );
                // Hashtable.Add throws on a duplicate key, so two SubParsers with equal first
                // aliases make Usage throw.
                keyToParser.Add( aliases[0] , parser );
              }
            }
          }
          sortedKeys.Sort();
          foreach ( string key in sortedKeys ) {
            parser = keyToParser[key] as SubParser;
            if ( parser != null ) {
              builder.AppendFormat( CultureInfo.InvariantCulture , "{0}{2}-{1,-20}    {3}{0}" , Environment.NewLine , key + ":" , ( key.Length > 1 ? "-" : String.Empty ) ,
               parser.Description );
              aliases = parser.GetAliases();
              if ( aliases != null && aliases.Length > 1 ) {
                ArrayList sortedAliases = new ArrayList( unchecked( aliases.Length - 1 ) );
                for ( int index = 1 ; index < aliases.Length ; ++index ) {
                  sortedAliases.Add( aliases[index] );
                }
                sortedAliases.Sort();
                foreach ( string alias in sortedAliases ) {
                  builder.AppendFormat( CultureInfo.InvariantCulture , "    {2}-{1}{0}" , Environment.NewLine , alias + ":" , ( alias.Length > 1 ? "-" : String.Empty ) );
                }
              }
            }
          }
        }
        return builder.ToString();
      }
    }

    /// <summary>
    /// Hashtable.Add throws if the key is already registered or is null.
    /// </summary>
    public void AddSubParser( string key , SubParser parser ) {
      options_.Add( key , parser );
    }

    /// <summary>
    /// Removes the key from all three tables so no default or required entry outlives its option.
    /// </summary>
    public void RemoveSubParser( string key ) {
      options_.Remove( key );
      defaultOptions_.Remove( key );
      requiredOptions_.Remove( key );
    }

    /// <summary>
    /// Returns null for an unknown key.
    /// </summary>
    public SubParser GetSubParser( string key ) {
      return ( SubParser )options_[key];
    }

    /// <summary>
    /// The stored value is looked up from options_, so the key should be registered with
    /// AddSubParser first; setting the same key twice throws.
    /// </summary>
    public void SetAsDefault( string key ) {
      defaultOptions_.Add( key , options_[key] );
    }

    public void RemoveAsDefault( string key ) {
      defaultOptions_.Remove( key );
    }

    /// <summary>
    /// Same lookup as SetAsDefault; Parse then treats the stored SubParser as a requirement that
    /// must take part at least once.
    /// </summary>
    public void SetAsRequired( string key ) {
      requiredOptions_.Add( key , options_[key] );
    }

    public void RemoveAsRequired( string key ) {
      requiredOptions_.Remove( key );
    }

    public Token[] GetTokens() {
      Token[] tokens = null;
      if ( tokens_ != null ) {
        tokens = new Token[tokens_.Count];
        tokens_.CopyTo( tokens );
      }
      return tokens;
    }

    public void Parse() {
      Parse( TokenizationOptions.All );
    }

    public void Parse( TokenizationOptions options ) {
      Parse( Environment.CommandLine , options );
    }

    public void Parse( string commandLine , TokenizationOptions options ) {
      // The tokenizer output is kept in tokens_ for GetTokens, while the walk uses a read-only
      // wrapper that SubParsers can look ahead in without changing it.
      tokens_ = new ArrayList( Tokenizer.Tokenize( commandLine , options ) );
      ArrayList tokens = ArrayList.ReadOnly( tokens_ );
      IEnumerator enumerator = tokens.GetEnumerator();
      bool error = false;
      Token current = null;
      // The first token must be an argument; it is taken as the program name and otherwise
      // ignored. An empty token list passes this check, and then only unmet requirements can make
      // Parse fail.
      if ( enumerator.MoveNext() ) {
        current = enumerator.Current as Token;
        if ( current.Type != TokenType.ArgumentSpecifier ) {
          throw new FormatException( String.Format( CultureInfo.InvariantCulture , "Could not extract the application name from the tokens parsed from \"{0}\", found instead \"{1}\"." , commandLine , current.Text ) );
        }
      }
      SubParser subParser = null;
      int consumed = 0;
      // Requirements are tracked by SubParser reference in a fresh table, so each Parse call
      // starts with every required option outstanding and crosses it off once it takes part.
      Hashtable requirements = new Hashtable();
      foreach ( DictionaryEntry entry in requiredOptions_ ) {
        requirements.Add( entry.Value , null );
      }     
      while ( !error && enumerator.MoveNext() ) {
        current = enumerator.Current as Token;
        // Tokens after a ParseDelimiter are neither parsed nor checked, though requirements still
        // are.
        if ( current.Type == TokenType.ParseDelimiter ) {
          break;
        }
        switch ( current.Type ) {
          case TokenType.ArgumentSpecifier:      
            // Every default SubParser receives each bare argument in turn and counts as satisfied;
            // the first one whose Error flag is set stops the walk.
            foreach ( DictionaryEntry entry in defaultOptions_ ) {
              subParser = entry.Value as SubParser;
              subParser.OnParsed( current.Text );
              if ( subParser.Error ) {
                error = true;
                break;
              }  
              requirements.Remove( subParser );
            }
            break;
          case TokenType.OptionSpecifier:   
            foreach ( DictionaryEntry entry in options_ ) {
              subParser = entry.Value as SubParser;
              // The return value is 0 for a token that is not this SubParser's option, so the next
              // one is tried. It is -1 when the option matched but its arguments were missing, and
              // n for the option plus n-1 arguments.
              consumed = subParser.Parse(current, tokens);
              if ( subParser.Error || consumed < 0 ) {
                error = true;
                break;
              }
              if ( consumed > 0 ) {
                requirements.Remove( subParser );
                // The enumerator already sits on the option token, so only the argument tokens are
                // skipped: a Unary match returns 2, and one MoveNext steps over its value.
                --consumed;
                for ( ; consumed > 0 ; --consumed ) {
                  enumerator.MoveNext();        
                }
                // Only the first SubParser that accepts the token handles it; an option token that
                // no SubParser accepts is passed over without error.
                break;
              }
            }
            break;
        }
      }
      // The message names the index of the token reached, or the whole line if no token was read,
      // and appends Usage for the user.
      if ( error || requirements.Count > 0 ) {
        StringBuilder builder = new StringBuilder();
        if ( current != null ) {
          builder.AppendFormat( CultureInfo.InvariantCulture , "A parsing error was encountered at index \"{1}\" while parsing the command line \"{2}\"{0}" , Environment.NewLine , current.Index, commandLine);
        } else {
          builder.AppendFormat( CultureInfo.InvariantCulture , "A parsing error occurred while parsing the command line \"{1}\"{0}" , Environment.NewLine, commandLine);
        }
        builder.Append( Usage );
        throw new FormatException( builder.ToString() );
      }
    }

    public Parser() {
    }
    /// <summary>
    /// Scans the public members of the instance's type. Each member with an OptionAttribute becomes
    /// a SubParser bound to that property through a PropertyInvokingParsedEventHandler, so parsed
    /// values are written into attributedInstance.
    /// </summary>
    public Parser( object attributedInstance ) {
      if ( attributedInstance == null ) {
        throw new ArgumentNullException( "attributedInstance" );
      }
      MemberInfo[] infos = attributedInstance.GetType().GetMembers();
      for ( int index = 0 ; index < infos.Length ; ++index ) {
        // Passing false means attributes inherited from a base declaration are not looked up.
        object[] attributes = infos[index].GetCustomAttributes( false );
        if ( attributes.Length > 0 ) {
          SubParser subParser = null;
          ArrayList aliases = new ArrayList();
          bool isDefault = false;
          bool isRequired = false;
          string key = null;
          OptionAttribute optionAttribute;
          AliasAttribute aliasAttribute;
          foreach ( Attribute attribute in attributes ) {
            optionAttribute = attribute as OptionAttribute;
            if ( optionAttribute != null ) {
              subParser = new SubParser( optionAttribute.Text , optionAttribute.Description , optionAttribute.Arity , attributedInstance , infos[index] as PropertyInfo );
              isDefault = optionAttribute.IsDefault;
              isRequired = optionAttribute.IsRequired;
              key = optionAttribute.Key;
            }
            else {
              aliasAttribute = attribute as AliasAttribute;
              if ( aliasAttribute != null ) {
                // Aliases are gathered in whatever order the attributes come back; they are used
                // only if an OptionAttribute is also present on the member.
                aliases.Add( aliasAttribute.Text );
              }
            }
          }
          if ( subParser != null ) {
            if ( aliases.Count > 0 ) {
              // Attribute aliases are placed before the option's own Text, so the first
              // AliasAttribute found becomes the first alias, the name Usage lists.
              aliases.AddRange( subParser.GetAliases() );
              string[] names = new string[aliases.Count];
              aliases.CopyTo( names );
              subParser.SetAliases( names );
            }
            // Registration uses the attribute's Key, so two properties with the same Key make this
            // constructor throw.
            AddSubParser( key , subParser );
            if ( isDefault ) {
              SetAsDefault( key );
            }
            if ( isRequired ) {
              SetAsRequired( key );
            }
          }
        }
      }
    }
  }
}
