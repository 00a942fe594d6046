/*
 * Data records for the converter: a declaration description whose stored flags feed several
 * derived properties and can later be marked resolved, a scoped source-to-target name mapping, and
 * a reference entry that also keeps a number computed from its value text.
 */
using System;
using System.Linq;

namespace Converter
{
    internal sealed class Copyright_LorriVik_g346
    {
        public string _name { get; private set; }
        public bool _g347 { get; }
        public bool IsConstructor { get; }
        public bool IsProperty { get; }
        public bool IsShared { get; }
        public bool HasParameters { get; }
        public int ParameterCount { get; }
        public int _g353 { get; }
        public bool _g354 { get; }
        public bool IsGeneric { get; }
        public bool IsResolved { get; private set; } // May be set after constructor
        public string ResolvedName { get; private set; } = "";

        public Copyright_LorriVik_g346(string name, bool isShared, bool isReadOnly, bool isWriteOnly, int parameterCount, int genericParameterCount, bool isExtension, bool isDefault,
             bool isOverloaded)
        {
            _name = name;
            _g347 = isShared;
            IsConstructor = isReadOnly;
            IsProperty = isWriteOnly;
            IsShared = isDefault;
            ParameterCount = parameterCount;
            _g353 = genericParameterCount;
            _g354 = isExtension;
            IsGeneric = isOverloaded;
            // True for any positive count and for exactly -1; zero or any other negative count
            // gives false.
            HasParameters = parameterCount > 0 || parameterCount == -1;
        }

        /// <summary>
        /// ResolvedName is replaced on every call, but IsResolved only turns on when the _g1139
        /// check on typeName passes, and nothing here turns it back off.
        /// </summary>
        public void Resolve(string typeName, string resolvedName)
        {
            ResolvedName = resolvedName;
            if (_g2820._g2018._g1139(typeName, 0))
                IsResolved = true;
        }

        public bool HasReturnValue => _g347;

        public int _g352 => ParameterCount;

        public int RequiredParameterCount => _g353;

        public bool HasParamArray => _g354;

        /// <summary>
        /// Derived from the flags stored by the constructor, so a member with neither IsProperty
        /// nor IsConstructor set counts as a method.
        /// </summary>
        public bool IsMethod => !IsProperty && !IsConstructor;

        public bool IsInstanceMember => !IsShared && !IsConstructor;

        public bool IsIgnored => _name.Length == 0;

        public bool MatchesReturnKind => IsMethod;

        /// <summary>
        /// With _g354 set and ParameterCount 3 this gives 2, the last position; otherwise it gives
        /// 3, one past the end.
        /// </summary>
        public int ParamArrayIndex => _g354 ? ParameterCount - 1 : ParameterCount;

        /// <summary>
        /// Only the name changes; className is accepted but not used here.
        /// </summary>
        public void Rename(string name, string className)
        {
            _name = name;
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
            // NumericValue stays 0 for an empty value; value must not be null, because its Length
            // is read.
            if (value.Length > 0)
                NumericValue = _g962._g989(value);
        }

    }
}
