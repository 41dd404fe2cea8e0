// Stand-in for the RetailHero POS host: how the host finds and creates its extensions, as one short example.
// Usage: RetailHero.POS.Host.Example <extension folder> [<extension folder> ...]
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using RetailHero.POS.Core.Shared.Contracts.Extensions;

namespace RetailHero.POS.Host.Example
{
    /// <summary>
    /// Loads every extension assembly of the given folders through MEF, lists each ICustomExtension with
    /// its ExtensionMetadata, creates it, and reads the Title of info panel content.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: RetailHero.POS.Host.Example <extension folder> [<extension folder> ...]");
                return 2;
            }
            foreach (string file in args.SelectMany(folder => Directory.GetFiles(folder, "*.dll")))
            {
                List<Lazy<ICustomExtension, IDictionary<string, object>>> exports;
                try
                {
                    // Only an assembly built against MEF can export an extension; the libraries
                    // copied beside the extensions are passed over.
                    Assembly assembly = Assembly.LoadFrom(file);
                    if (!assembly.GetReferencedAssemblies().Any(reference => reference.Name == "System.ComponentModel.Composition"))
                    { continue; }
                    exports = new CompositionContainer(new AssemblyCatalog(assembly))
                        .GetExports<ICustomExtension, IDictionary<string, object>>().ToList();
                }
                catch (Exception e)
                {
                    Console.WriteLine(Path.GetFileName(file) + ": cannot be read: " + Describe(e));
                    continue;
                }
                foreach (var export in exports)
                {
                    Console.WriteLine(Path.GetFileName(file) + ": ICustomExtension " + string.Join(", ",
                        export.Metadata.Where(m => m.Key != "ExportTypeIdentity").Select(m => m.Key + "=" + m.Value)));
                    try
                    {
                        ICustomExtension extension = export.Value;
                        Console.WriteLine("  created " + extension.GetType().FullName);
                        var panel = extension as ICustomInfoPanelContent;
                        if (panel != null)
                        { Console.WriteLine("  info panel title: " + panel.Title); }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("  cannot be created: " + Describe(e));
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The innermost error's message, marked when it is WPF that is missing (as under Mono).
        /// </summary>
        private static string Describe(Exception e)
        {
            while (e.InnerException != null)
            { e = e.InnerException; }
            bool wpf = e.Message.Contains("PresentationCore") || e.Message.Contains("PresentationFramework");
            return (wpf ? "it is a WPF part and WPF does not run under Mono (" : "(") + e.GetType().Name + ": " + e.Message + ")";
        }
    }
}
