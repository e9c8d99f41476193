namespace CommandLineParser {
  /// <summary>
  /// An argument (a value or the application name), an option ("-x", "--name", "/x"), or the
  /// "--" that ends parsing.
  /// </summary>
  public enum TokenType {
    ArgumentSpecifier ,
    OptionSpecifier ,
    ParseDelimiter
  }

  public enum TokenizationOptions {
    All
  }
}
