using System.Reflection;

namespace InstantCSharp.Tests;

public class CatalogExtractionTests
{
    [Fact]
    public async Task EveryExportedTypeIsKnownInItsNamespaceAfterEachExtraction()
    {
        Assembly assembly = typeof(Microsoft.VisualStudio.TestPlatform.ObjectModel.TestCase).Assembly;
        // Only top-level non-generic types are checked because the lookup below is given a plain
        // full name.
        string[] typeNames = assembly.GetExportedTypes().Where(type => !type.IsNested && !type.IsGenericType).Select(type => type.FullName).ToArray();
        try
        {
            // Ten rounds, each starting from cleared non-framework namespaces, so any leftover
            // state from one extraction that hides types in the next round makes the test fail.
            for (int run = 0; run < 10; run++)
            {
                _g2448.RemoveNonFrameworkNamespaces();
                var catalog = new _g2038(assembly.GetName().Name);
                catalog.SetAssembly(assembly);
                await catalog.ExtractTypesAsync();
                await catalog.ExtractMembersAsync();
                catalog.ExtractSystemFeatures();

                Assert.All(typeNames, typeName =>
                {
                    _g2448.ProcessImport(ref typeName, true, out _, out _, out bool isContainer, out _);
                    Assert.True(isContainer, typeName);
                });
            }
        }
        finally
        {
            // Runs even when an assertion fails, so later tests never see this assembly's
            // namespaces.
            _g2448.RemoveNonFrameworkNamespaces();
            _g2448.Reset();
        }
    }
}
