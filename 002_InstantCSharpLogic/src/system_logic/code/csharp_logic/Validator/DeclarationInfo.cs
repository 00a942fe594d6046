using System;
using System.Linq;

namespace Converter
{
    internal sealed class DeclarationInfo
    {
        public string _name { get; }
        public bool IsShared { get; }
        public bool IsReadOnly { get; }
        public bool IsWriteOnly { get; }
        public bool IsDefault { get; }
        public bool HasParameters { get; }
        public int ParameterCount { get; }
        public int GenericParameterCount { get; }
        public bool IsExtension { get; }
        public bool IsOverloaded { get; }
        public bool IsResolved { get; private set; } // May be set after constructor
        public string ResolvedName { get; private set; } = "";

        public DeclarationInfo(string name, bool isShared, bool isReadOnly, bool isWriteOnly, int parameterCount, int genericParameterCount, bool isExtension, bool isDefault,
             bool isOverloaded)
        {
            _name = name;
            IsShared = isShared;
            IsReadOnly = isReadOnly;
            IsWriteOnly = isWriteOnly;
            IsDefault = isDefault;
            ParameterCount = parameterCount;
            GenericParameterCount = genericParameterCount;
            IsExtension = isExtension;
            IsOverloaded = isOverloaded;
            HasParameters = parameterCount > 0 || parameterCount == -1;
        }

        public void Resolve(string typeName, string resolvedName)
        {
            ResolvedName = resolvedName;
            if (_g2820._g2018._g1139(typeName, 0))
                IsResolved = true;
        }
    }

    internal sealed class NameMapping
    {
        public string SourceName { get; }
        public string TargetName { get; }
        public string Scope { get; }

        public NameMapping(string sourceName, string targetName, string scope)
        {
            SourceName = sourceName;
            TargetName = targetName;
            Scope = scope;
        }
    }

    internal sealed class ReferenceEntry
    {
        public string Key { get; }
        public string Name { get; }
        public string Location { get; }
        public string Value { get; }
        // Calculated from Value:
        public int NumericValue { get; }

        public ReferenceEntry(string key, string name, string location, string value)
        {
            Key = key;
            Name = name;
            Location = location;
            Value = value;
            if (value.Length > 0)
                NumericValue = _g962._g989(value);
        }

    }
}
