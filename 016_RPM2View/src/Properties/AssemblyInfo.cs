// Assembly attributes of RPM2.exe. The code reads them (the file version written into personality
// files and checked by IsVersionCompatible, the company folder of the recent-files list, the product
// name on the Home page); their values are not stated anywhere in the project and were chosen (README).
using System.Reflection;

[assembly: AssemblyTitle("RPM2")]
[assembly: AssemblyProduct("Radio Personality Manager 2")]
[assembly: AssemblyCompany("Jalvelin")]
[assembly: AssemblyCopyright("Copyright © Jalvelin 2026")]
[assembly: AssemblyVersion("2.1.0.0")]
[assembly: AssemblyFileVersion("2.1.0.0")]
