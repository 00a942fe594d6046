
/*
 * Defines small data holders for events, conversion results, delegates, project options and
 * initializer nodes, plus a static registry, _g2448, that records namespaces and their classes,
 * the imports seen so far, and the container types those imports resolve to. AddClass fills the
 * namespace map, and ProcessImport checks each import against it. An import is either recorded as
 * a namespace, which also registers partial namespace prefixes, or becomes a _g500 container
 * through TryAddContainer. _g2467 later rewrites text by expanding those partial prefixes, and
 * _g507/_g508 pass text through every container. All state is static, so classes must be added
 * before imports are processed, and Reset clears everything except the namespace map.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The constructor parameters map to properties with different names: kind to DelegateTypeName,
/// isSelected to IsPrivate, outputPath to ContainingType and isLinked to IsCustom. ContainingType
/// is the only mutable property, and only CopyWithContainingType changes it.
/// </summary>
internal sealed class EventData
(string name, string filePath, string outputPath, string kind, string rawName, bool isSelected, bool isShared, bool isLinked, bool isGenerated, bool isExcluded)
{
	public string Name { get; } = name;
	public string FilePath { get; } = filePath;
	public string DelegateTypeName { get; } = kind;
	/// <summary>
	/// TypeArguments is not stored as passed; it is computed once from rawName by _g780._g794 at
	/// construction.
	/// </summary>
	public string TypeArguments { get; } = _g780._g794(rawName);
	public bool IsPrivate { get; } = isSelected;
	public string ContainingType { get; private set; } = outputPath;
	public bool IsShared { get; } = isShared;
	public bool IsCustom { get; } = isLinked;
	public bool IsExplicitlyTyped { get; } = isGenerated;
	public bool IsExcluded { get; } = isExcluded;

	/// <summary>
	/// MemberwiseClone gives a shallow copy, which is enough because every property holds a string
	/// or a bool.
	/// </summary>
	public EventData Clone => (EventData)MemberwiseClone();

	/// <summary>
	/// Sets the new ContainingType on a clone, so the instance passed in keeps its old value.
	/// </summary>
	public static EventData CopyWithContainingType(EventData project, string outputPath)
	{
		EventData proj = project.Clone;
		proj.ContainingType = outputPath;
		return proj;
	}

	public static EventData FromDeclaration(ConstantInfo project, string filePath)
	{
		// TypeName becomes the delegate type and TypeSuffix the raw name; ContainingType comes
		// from _g2744._g2018._g1085 and all five flags are false.
		return new(project._name, filePath, _g2744._g2018._g1085, project.TypeName, project.TypeSuffix, false, false, false, false, false);
	}
}

internal sealed class ConversionStatus(bool succeeded)
{
	public bool Succeeded { get; } = succeeded;
}

internal sealed class DelegateData(string text, int position, IReadOnlyList<_g2735> lines, bool isContinued, int startIndex, int endIndex) : _g1433
{
	public string FullName { get; } = text;
	public int Copyright_LorriVik_g276 { get; } = position;
	public bool _g347 { get; } = isContinued;
	public int _g352 { get; } = startIndex;
	public int _g353 { get; } = endIndex;
	public IReadOnlyList<_g2735> _g260 { get; } = lines;

	/// <summary>
	/// The interface member _g277 of _g1433 is satisfied by returning FullName.
	/// </summary>
	string _g1433._g277 => FullName;
}

internal sealed class _g2437
{
	public string _g2438 { get; } = "";
	public string _g2439 { get; } = "";
	public bool _g2440 { get; }

	public string ElvaLin_g2441 { get; }
	public string _g2442 { get; }
	public bool _g2443 { get; }
	public bool _g2444 { get; }
	public bool _g2445 { get; }

	/// <summary>
	/// Arguments are assigned in a different order from the property declarations: optionExplicit
	/// to _g2443, optionStrict to _g2444, removeIntegerChecks to _g2445, rootNamespace to _g2439
	/// and assemblyName to _g2438.
	/// </summary>
	public _g2437(bool optionExplicit, bool optionStrict, string optionCompare, string startupObject, string rootNamespace, string assemblyName, bool optionInfer, bool removeIntegerChecks)
	{
		_g2443 = optionExplicit;
		_g2444 = optionStrict;
		ElvaLin_g2441 = optionCompare;
		_g2442 = startupObject;
		_g2439 = rootNamespace;
		_g2438 = assemblyName;
		_g2440 = optionInfer;
		_g2445 = removeIntegerChecks;
	}

	/// <summary>
	/// Shallow copy; all members are strings or bools, so later changes to either copy cannot
	/// affect the other.
	/// </summary>
	public _g2437 _g487 => (_g2437)MemberwiseClone();
}

/// <summary>
/// A node in the object initializer tree. Each node represents either a collection 
/// from an IEnumerable &lt;T&gt; or Array constructors, or a non-collection type from a 
/// object initializers.
/// This struct contains the source text not yet written to the output file,
/// and the variable name of the type replacing the initializer.
/// </summary>
internal sealed class Copyright_LorriVik_g2446
{
	public string _name	{ get; }
	public string SurroundingClassName { get; }
	public string Namespace { get; }
	public bool IsResult	{ get; }
	public Copyright_LorriVik_g346 Details { get; }

	/// <summary>
	/// Details stays null and IsResult false with this constructor.
	/// </summary>
	public Copyright_LorriVik_g2446(string name, string variableName, string pendingText)
	{
		_name = name;
		SurroundingClassName = variableName;
		Namespace = pendingText;
	}

	public Copyright_LorriVik_g2446(string name, string variableName, string pendingText, bool isResult)
	{
		_name = name;
		SurroundingClassName = variableName;
		Namespace = pendingText;

		IsResult = isResult;
	}

	public Copyright_LorriVik_g2446(string name, string variableName, string pendingText, int index, int nestedDepth, bool isArray, bool isTypeCreation, bool isList, bool isResult, bool isImplicit)
	{
		_name = name;
		SurroundingClassName = variableName;
		Namespace = pendingText;

		IsResult = isResult;

		// Only this constructor builds Details; it always passes false as the third argument and
		// true as the eighth.
		Details = new(name, isTypeCreation, false, isList, index, nestedDepth, isArray, true, isImplicit);
	}
}

/******************************************************************************
	Static classes
******************************************************************************/

internal static class _g2448
{
	/// <summary>
	/// The following keep track of the namespaces and the classes that belong to them.
	/// </summary>
	private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, NamespaceClasses> _namespaces 
		= new();

	/// <summary>
	/// Imports accepted outside the pre-scan, in the order seen; used for duplicate detection and
	/// exposed as a read-only list.
	/// </summary>
	private static readonly List<string> _importedNamespaces = [];
	
	/// <summary>
	/// Containers are kept in insertion order, and _g507/_g508 visit them in that order.
	/// </summary>
	private static readonly List<_g500> _containers = [];

	/// <summary>
	/// Namespaces contributed by containers; an import equal to one of these is not treated again
	/// as a plain namespace.
	/// </summary>
	private static readonly List<string> _containerNamespaces = [];

	/// <summary>
	/// Case-insensitive map from a trailing namespace part to the full names it abbreviates, filled
	/// by AddPartialNamespaces and read by _g2467.
	/// </summary>
	private static readonly _g1644<string> _partialNamespaces = new(StringComparer.OrdinalIgnoreCase);
	
	private sealed class NamespaceClasses
	{
		private readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> _classes 
			= new(StringComparer.OrdinalIgnoreCase);

		public void Add(string className)
		{
			// TryAdd keeps the first spelling, so a duplicate, even one differing only in case, is
			// ignored.
			_classes.TryAdd(className, className);
		}

		public bool Contains(string className)
		{
			return _classes.ContainsKey(className);
		}

		/// <summary>
		/// Returns the stored spelling; for example, a stored "Registry" is returned for the query
		/// "registry", and an unknown name is returned unchanged.
		/// </summary>
		public string GetName(string className)
		{
			if (_classes.TryGetValue(className, out var found))
				return found;
			return className;
		}
	}

	/// <summary>
	/// _namespaces is not cleared, so class registrations survive a reset.
	/// </summary>
	public static void Reset()
	{
		_partialNamespaces.Clear();

		_importedNamespaces.Clear();
		_containers.Clear();
		_containerNamespaces.Clear();
	}

	public static void RemoveNonFrameworkNamespaces()
	{
		// keep only the framework namespaces listed below
		if (_namespaces.Count > 0)
		{
			// Names are collected first and removed afterwards, so the dictionary is not changed
			// while its keys are being enumerated.
			HashSet<string> toRemove = [];
			foreach (var namespaceName in _namespaces.Keys)
			{
				if (!_g558._g565(namespaceName, "System") 
				    && !_g558._g565(namespaceName, "Microsoft.Win32")
				    && !_g558._g565(namespaceName, "Microsoft.VisualBasic")
				    && !_g558._g565(namespaceName, "Microsoft.SqlServer"))
				{
					toRemove.Add(namespaceName);
				}
			}

			foreach (var namespaceName in toRemove)
				_namespaces.TryRemove(namespaceName, out _);
		}
	}

	public static IReadOnlyList<string> ElvaLin_g2456 => _importedNamespaces;

	public static bool IsNamespace(string name)
	{
		// The map is case-sensitive here; for example, "IO" counts as a namespace when "System.IO"
		// is registered.
		return _namespaces.ContainsKey(name) || _namespaces.ContainsKey($"System.{name}");
	}

	public static bool IsKnownNamespaceName(string name)
	{
		foreach (var namespaceName in _namespaces.Keys)
		{
			if (namespaceName == name || _g558._g567(namespaceName, $".{name}"))
				return true;
		}

		return false;
	}

	public static void AddClass(string namespaceName, string className)
	{
		// A class with a null or empty namespace is not recorded.
		if (namespaceName == null || namespaceName.Length == 0)
			return;

		if (_namespaces.TryGetValue(namespaceName, out NamespaceClasses? namespaceVals))
		{
			namespaceVals.Add(className);
		}
		else
		{
			NamespaceClasses newNamespaceVals = new();
			newNamespaceVals.Add(className);
			// If another thread registered the namespace first, GetOrAdd returns that instance and
			// the class is added to it. The repeated Add is harmless because TryAdd ignores
			// duplicates.
			_namespaces.GetOrAdd(namespaceName, newNamespaceVals).Add(className);
		}
	}

	private static bool NamespaceContainsClass(string className, string namespaceName)
	{
		if (_namespaces.TryGetValue(namespaceName, out NamespaceClasses? classes))
		{
			// Also matches the Attribute-suffixed form; for example, "Obsolete" matches a stored
			// "ObsoleteAttribute".
			if (classes.Contains(className) || classes.Contains($"{className}Attribute"))
			{
				return true;
			}
		}

		return false;
	}

	public static void _g507(ref string text, bool isPreScan)
	{
		for (var i = 0; i < _containers.Count; i++)
		{
			_containers[i]._g507(ref text, isPreScan);
		}
	}

	public static void _g508(ref string text)
	{
		for (var i = 0; i < _containers.Count; i++)
		{
			_containers[i]._g508(ref text);
		}
	}

	private static List<string>? GetContainerNamespaces(string namespaceName, int nestedDepth, string className)
	{
		List<string>? fileNamespacesList;
	    var containerType = namespaceName.Length > 0 ? $"{namespaceName}.{className}" : className;
		// When the container class is found here, its _g554 alone decides the result, and the two
		// fallback lookups are skipped.
		var containerClassInfo = _g2820._g2018._g1138(containerType, nestedDepth);
		if (containerClassInfo != null) // the container class was found
		{
			if (containerClassInfo._g554(out fileNamespacesList))
				return fileNamespacesList;
			return null;
		}
		if (_g2017._g2018._g119(containerType, nestedDepth, out fileNamespacesList))
			return fileNamespacesList;
		if (_g2017._g2018._g118(containerType, nestedDepth, out fileNamespacesList))
			return fileNamespacesList;
		return null;
	}

	private static void MatchNamespaceName(ref string namespaceName)
	{
		// Determine if the name of the namespace corresponds to how it is used in the file...

		foreach (var fileNamespaceName in _namespaces.Keys)
		{
			// The loop stops at the first matching key, and ConcurrentDictionary enumeration order
			// is not fixed, so with several candidates the chosen one is not predictable.
			if (_g558.Copyright_LorriVik_g561(fileNamespaceName, namespaceName))
			{
				namespaceName = fileNamespaceName;
				break;
			}
			if (namespaceName.IndexOf('.') == -1 && _g558.Copyright_LorriVik_g566(fileNamespaceName, namespaceName + "."))
			{
				var periodIdx = fileNamespaceName.IndexOf('.');
				namespaceName = fileNamespaceName.Substring(0, periodIdx);
				break;
			}
		}
	}

	public static void ProcessImport(ref string importName, bool isPreScan, out bool isDuplicate, out bool isNamespace, out bool isContainer,
		out string containerNamespace)
	{
		isDuplicate = false;
		isContainer = false;
		containerNamespace = "";

		// importName itself may be rewritten to the matched namespace spelling, and the caller
		// sees that change.
		MatchNamespaceName(ref importName);

		string baseName;
		string typeArguments;
		var index = importName.IndexOf('(');
		if (index > -1)
		{
			// For "List(Of T)", "(Of T)" becomes typeArguments and "List" the base name. A
			// parenthesis without "(Of " leaves the whole import as the base name.
			var ofIndex = _g1575._g1614(importName, "(Of ", 0, true);
			if (ofIndex > -1)
			{
				typeArguments = importName[ofIndex..];
				baseName = importName[..ofIndex].TrimEnd();
			}
			else
			{
				typeArguments = "";
				baseName = importName;
			}
		}
		else
		{
			typeArguments = "";
			baseName = importName;
		}

		// The namespace test uses the full import, type arguments included.
		isNamespace = IsNamespace(importName);

		// don't check for a container if this is the name of a namespace
		if (!isNamespace)
			isContainer = TryAddContainer(baseName, typeArguments, isPreScan, out containerNamespace);

		// During the pre-scan only containers are registered; the imported list and partial
		// namespaces stay unchanged.
		if (!isPreScan)
		{
			if (isContainer)
			{
				// A second import resolving to the same container namespace is flagged as
				// duplicate. An empty container namespace is never recorded.
				if (_importedNamespaces.Contains(containerNamespace))
				{
					isDuplicate = true;
					return;
				}
				if (containerNamespace.Length > 0)
				{
					_importedNamespaces.Add(containerNamespace);
					_containerNamespaces.Add(containerNamespace);
				}
			}
			else if (!_containerNamespaces.Contains(importName))
			{
				if (_importedNamespaces.Contains(importName))
				{
					isDuplicate = true;
					return;
				}

				_importedNamespaces.Add(importName);
				// Registers shorter aliases for namespaces nested under this import, which _g2467
				// expands later.
				AddPartialNamespaces(importName);
			}
		}
	}

	public static void AddPartialNamespaces(string prefix)
	{
		foreach (var fileNamespaceName in _namespaces.Keys)
		{
			// The scan stops as soon as AppCore._g43 is set, leaving the registration incomplete.
			if (AppCore._g43)
				return;

			if (_g558.Copyright_LorriVik_g566(fileNamespaceName, prefix))
			{
				var strIdx = prefix.Length;
				// Requires a period right after the prefix; for prefix "Microsoft" and key
				// "Microsoft.Win32", append is "Win32" and the full name is "Microsoft.Win32".
				if (strIdx < fileNamespaceName.Length && fileNamespaceName[strIdx] == '.')
				{
					var append = fileNamespaceName[(prefix.Length + 1)..];
					var typeName = prefix + "." + append;
					_partialNamespaces._g1648(append, typeName);
				}
			}
		}
	}

	public static bool _g2465(string namespaceName)
	{
		return _importedNamespaces.Contains(namespaceName);
	}

	private static bool TryAddContainer(string fullName, string typeArguments, bool isPreScan, out string containerNamespace)
	{
		containerNamespace = "";
		var validContainer = false;
		var validNamespaceFound = false;

		var startPos = fullName.Length;
		int periodIdx;
		// The name is split at each period from the right; "A.B.C" first tries namespace "A.B"
		// with class "C", then namespace "A" with class "B.C".
		while ((periodIdx = fullName.LastIndexOf('.', startPos - 1)) > -1)
		{
			if (AppCore._g43)
				return false;

			var namespaceName = fullName[..periodIdx];

			MatchNamespaceName(ref namespaceName);

			if (_namespaces.TryGetValue(namespaceName, out NamespaceClasses? namespaceVals))
			{
				validNamespaceFound = true;
				var className = fullName[(periodIdx + 1)..];
				if (namespaceVals.Contains(className))
				{
					validContainer = true;
					containerNamespace = namespaceName;
					className = namespaceVals.GetName(className); // get the underlying string
					var nestedDepth = typeArguments.Length > 0 ? _g780._g789(typeArguments) : 0;

					var newContainer = new _g500(className, typeArguments, Copyright_LorriVik_g741.Copyright_LorriVik_g751(namespaceName, nestedDepth, className),
						GetContainerNamespaces(namespaceName, nestedDepth, className), namespaceName, isPreScan);

					// A container with neither flag set is discarded, but the loop still ends and
					// validContainer stays true.
					if (!newContainer._g505 && !newContainer.Copyright_LorriVik_g506)
						break;
					
					_containers.Add(newContainer);
					break;
				}
			}

			startPos = periodIdx;
		}

		// This fallback runs only when no prefix matched a registered namespace and _g558._g565
		// does not hold for the name with "System".
		if (!validNamespaceFound && !_g558._g565(fullName, "System"))
		{
			// check for a fully qualified type, this is rare, but can occur
			var nestedDepth = typeArguments.Length > 0 ? _g780._g789(typeArguments) : 0;
			if (_g2820._g2018._g1139(fullName, nestedDepth)
				|| (nestedDepth == 0 && _g1442._g1503(fullName)))
			{
				validContainer = true;

				var newContainer = new _g500(fullName, typeArguments, Copyright_LorriVik_g741.Copyright_LorriVik_g751("", nestedDepth, fullName),
					GetContainerNamespaces("", nestedDepth, fullName), "", isPreScan);

				if (newContainer._g505 || newContainer.Copyright_LorriVik_g506)
					_containers.Add(newContainer);
			}
		}

		return validContainer;
	}


	public static void _g2467(ref string text)
	{
		if (text.IndexOf('.') == -1)
			return;

		int periodIdx = -1;
		// The condition is > 0, so a period at index 0 ends the scan.
		while ((periodIdx = _g1575._g1614(text, '.', periodIdx + 1)) > 0)
		{
			if (AppCore._g43)
				return;

			string prefix = _g798._g805(text, periodIdx - 1);

			if (prefix.Length != 0)
			{
				// the prefix is a known partial namespace
				if (_partialNamespaces.TryGetValue(prefix, out List<string>? fullNames)
				    && !_g2820._g2018._g1155(prefix) && !_g2820._g2018._g1173(prefix))
				{
					string typeName = _g798._g808(text, periodIdx + 1);

					// check for other, nested namespaces, e.g. "Win32.Registry" in "Microsoft.Win32.Registry.CurrentUser.GetValue"
					var i = typeName.IndexOf('.');
					if (i > -1)
						typeName = typeName[..i];

					foreach (var fullName in fullNames)
					{
						// check if the type name belongs to this namespace
						if (NamespaceContainsClass(typeName, fullName))
						{
							// Only the first full name that contains the type is used, so with
							// several candidates the order added decides which one wins.
							var startPos = periodIdx - prefix.Length;
							text = _g558._g563(text, startPos, prefix.Length, fullName);
							// Moves the index past the inserted text; replacing "Win32" with
							// "Microsoft.Win32" moves it 10 characters forward.
							periodIdx += fullName.Length - prefix.Length;
							break;
						}
					}
				}
			}
		}
	}
}
