namespace CommandLineParser {
  /// <summary>
  /// How many value tokens follow an option: none, one, two, or as many arguments as follow.
  /// The second names are the ones RPM2_CLI's options use.
  /// </summary>
  public enum ArgumentArity {
    Nullary ,
    Unary ,
    Binary ,
    Variable ,
    Zero = Nullary ,
    ExactlyOne = Unary ,
    Exactly2 = Binary ,
    ZeroOrMore = Variable
  }
}
