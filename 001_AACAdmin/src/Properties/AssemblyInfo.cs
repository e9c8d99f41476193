using System.Reflection;

// About shows the configuration, version and copyright of the exe; the values are chosen (README).
[assembly: AssemblyTitle("AAC Admin")]
[assembly: AssemblyConfiguration("Release")]
[assembly: AssemblyCompany("Jalvelin")]
[assembly: AssemblyProduct("AAC Admin")]
[assembly: AssemblyCopyright("Copyright © Jalvelin 2026")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
