using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Mono.Cecil;

namespace ViewModel.Tests
{
    /// <summary>
    /// Mono has no WPF, and the view models reach its types (the translator is an IValueConverter).
    /// This gives Mono WPF's net48 reference assemblies (copied to wpf/ by the project) without their
    /// ReferenceAssemblyAttribute: their types load, and a WPF method that really runs has no body.
    /// </summary>
    [TestClass]
    public static class WpfMetadata
    {
        static readonly Dictionary<string, Assembly> loaded = new Dictionary<string, Assembly>();

        [AssemblyInitialize]
        public static void LoadWpfMetadata(TestContext context)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string name = new AssemblyName(args.Name).Name;
                string path = Path.Combine(Path.GetDirectoryName(typeof(WpfMetadata).Assembly.Location), "wpf", name + ".dll");
                if (!loaded.ContainsKey(name) && File.Exists(path))
                {
                    var assembly = AssemblyDefinition.ReadAssembly(path);
                    foreach (var attribute in assembly.CustomAttributes.Where(a => a.AttributeType.Name == "ReferenceAssemblyAttribute").ToList())
                        assembly.CustomAttributes.Remove(attribute);
                    var image = new MemoryStream();
                    assembly.Write(image);
                    loaded[name] = Assembly.Load(image.ToArray());
                }
                return loaded.TryGetValue(name, out Assembly found) ? found : null;
            };
        }
    }
}
