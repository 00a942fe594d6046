/*
 * Builds library catalogs from the assemblies that define a fixed set of common framework types,
 * one catalog per distinct assembly, and adds them to the given library. _g223 tells whether this
 * loading is still needed: _g247 sets it when the library has no system catalogs, and _g224 clears
 * it after a full load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

internal sealed class _g225
{
	internal enum _g235
	{
		Reflection,
		MetadataOnly
	}

	private static readonly Type[] systemLibraryTypes =
	{
		typeof(object),
		typeof(Enumerable),
		typeof(List<>),
		typeof(System.Collections.ArrayList),
		typeof(System.Text.RegularExpressions.Regex),
		typeof(System.Xml.Linq.XElement),
		typeof(System.Data.DataTable),
		typeof(System.ComponentModel.Component),
		typeof(Microsoft.VisualBasic.Strings)
	};

	private readonly _g99 library;

	public _g225(_g99 library)
	{
		this.library = library;
	}

	public bool _g223 { get; private set; }

	public void _g237(_g235 loadMode)
	{
		if (loadMode == _g235.MetadataOnly)
		{
			AppCore.LoadMode = AssemblyLoadMode.MetadataOnly;
		}
	}

	public void _g247()
	{
		_g223 = !library.HasSystemCatalogs;
	}

	public async Task _g224()
	{
		var loaded = new HashSet<Assembly>();
		foreach (Type type in systemLibraryTypes)
		{
			if (AppCore._g43)
			{
				// Stopping here leaves _g223 unchanged and keeps the catalogs already added.
				return;
			}
			Assembly assembly = type.Assembly;
			// Several listed types share an assembly, such as object and List<>, so each assembly
			// is catalogued once.
			if (!loaded.Add(assembly))
			{
				continue;
			}
			var catalog = new _g2038(assembly.GetName().Name);
			catalog.SetAssembly(assembly);
			// Types are extracted before members and members before system features; the catalog
			// joins the library only after all three.
			await catalog.ExtractTypesAsync();
			await catalog.ExtractMembersAsync();
			catalog.ExtractSystemFeatures();
			library.AddCatalog(catalog);
		}
		_g223 = false;
	}
}
