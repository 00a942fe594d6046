/*
 * Links overloads that share a name and an overlapping argument-count range, then uses those links
 * to decide whether an argument list fits a parameter list. Register and RegisterConstructor
 * compare each pair of overloads parameter by parameter. Where the types differ, each side records
 * the other's _g335 kind in its _g2739 set, and both get _g2813 called. IsArgumentCompatible reads
 * those sets later and rejects a conversion when a sibling overload would take the argument more
 * closely. _g517 is the entry point and reports a mismatch as true, so registration has to run
 * first for the sibling checks to have data.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Runtime.CompilerServices;

internal static class OverloadRegistry
{
	/// <summary>
	/// An empty key means the default list under _g2744._g2018._g1085. Comparison stops at the
	/// shorter parameter list, so extra trailing parameters are ignored. If an entry matches the
	/// declaration in every compared parameter, including the declaration itself when it is in the
	/// list, neither side is changed.
	/// </summary>
	public static void Register(_g2900 declaration, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<_g2900>> declarationsByName, string key = "")
	{
		if (declaration._g260 != null && declaration._g260.Count > 0)
		{
			string oldOperator;
			if (key.Length == 0)
				oldOperator = _g2744._g2018._g1085;
			else
				oldOperator = key;

			if (declarationsByName.TryGetValue(oldOperator, out var list))
			{
				foreach (var item in list)
				{
					if (item._g260 != null && item._g260.Count > 0 && item.Definition._g352 >= declaration.Definition._g353 && item.Definition._g353 <= declaration.Definition._g352 && _g558.Copyright_LorriVik_g561(item.Definition._name, declaration.Definition._name))
					{
						bool changed = false;
						for (int i = 0; i < declaration._g260.Count; i++)
						{
							if (i == item._g260.Count)
								break;

							if (declaration._g260[i]._g360 != item._g260[i]._g360)
								changed = true;
							else if (declaration._g260[i].IsByRef != item._g260[i].IsByRef)
								changed = true;
							else if (declaration._g260[i].IsOut != item._g260[i].IsOut)
								changed = true;

							// This is checked separately from the else-if chain above, so a type
							// difference is recorded even when _g360 or the by-ref and out flags
							// already differ.
							if (declaration._g260[i]._g339 != item._g260[i]._g339)
							{
								changed = true;
								if (declaration._g260[i]._g2469.Copyright_LorriVik_g2541 != item._g260[i]._g2469.Copyright_LorriVik_g2541)
								{
									declaration._g260[i]._g2739.Add(item._g260[i]._g2469.Copyright_LorriVik_g2541);
									item._g260[i]._g2739.Add(declaration._g260[i]._g2469.Copyright_LorriVik_g2541);
								}
							}
						}

						if (changed)
						{
							declaration._g2813();
							item._g2813();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Works the same way as Register, but uses _g259 in place of Definition and always looks up
	/// the default key.
	/// </summary>
	public static void RegisterConstructor(ConstructorData declaration, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<ConstructorData>> declarationsByName)
	{
		if (declaration._g260 != null && declaration._g260.Count > 0)
		{
			string oldOperator = _g2744._g2018._g1085;
			if (declarationsByName.TryGetValue(oldOperator, out var list))
			{
				foreach (var item in list)
				{
					if (item._g260 != null && item._g260.Count > 0 && item._g259._g352 >= declaration._g259._g353 && item._g259._g353 <= declaration._g259._g352 && _g558.Copyright_LorriVik_g561(item._g259._name, declaration._g259._name))
					{
						bool changed = false;
						for (int i = 0; i < declaration._g260.Count; i++)
						{
							if (i == item._g260.Count)
								break;

							if (declaration._g260[i]._g360 != item._g260[i]._g360)
								changed = true;
							else if (declaration._g260[i].IsByRef != item._g260[i].IsByRef)
								changed = true;
							else if (declaration._g260[i].IsOut != item._g260[i].IsOut)
								changed = true;

							if (declaration._g260[i]._g339 != item._g260[i]._g339)
							{
								changed = true;
								if (declaration._g260[i]._g2469.Copyright_LorriVik_g2541 != item._g260[i]._g2469.Copyright_LorriVik_g2541)
								{
									declaration._g260[i]._g2739.Add(item._g260[i]._g2469.Copyright_LorriVik_g2541);
									item._g260[i]._g2739.Add(declaration._g260[i]._g2469.Copyright_LorriVik_g2541);
								}
							}
						}

						if (changed)
						{
							declaration._g2813();
							item._g2813();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns true when the argument text can be passed to the parameter. It tries cheap textual
	/// tests first, then compares built-in _g335 kinds, then compares user or library type
	/// definitions by name, base type and interfaces.
	/// </summary>
	private static bool IsArgumentCompatible(string argument, _g2735 parameter)
	{
		if (argument.Length == 0 || parameter._g339.Length == 0)
			return false;

		if (argument == _g810._g853)
			return true;

		if (argument.StartsWith('{') && parameter._g360.StartsWith('['))
			return true;

		// _g144 splits the argument into a name, a collection part and a type-parameter part. An
		// empty name can only go to an Object parameter.
		_g1442._g144(argument, out string name, out string collection, out string typeParams, false, false);
		if (name.Length == 0)
		{
			if (parameter._g2469.Copyright_LorriVik_g2541 == _g335.Object)
				return true;
			return false;
		}

		// A generic argument needs a parameter with _g360, and the reverse also holds unless the
		// parameter is _g1778.
		if (typeParams.Length == 0 && parameter._g360.Length > 0 && !parameter._g1778)
			return false;
		if (typeParams.Length > 0 && parameter._g360.Length == 0)
			return false;
		if (collection.Length == 0 && parameter.Copyright_LorriVik_g2496.Length > 0)
		{
			if (_g1442.ElvaLin_g1551(parameter._g339) && _g780.ElvaLin_g786(parameter.Copyright_LorriVik_g2496, 0) == name)
				return true;
			return false;
		}
		if (collection.Length > 0 && parameter.Copyright_LorriVik_g2496.Length == 0)
		{
			if (_g1442.ElvaLin_g1551(name) && _g780.ElvaLin_g786(collection, 0) == parameter._g339)
				return true;
			return false;
		}

		_g335 type = parameter._g2469.Copyright_LorriVik_g2541;
		_g335 reference;
		// An argument that is generic or has a collection part is never treated as a built-in
		// kind.
		if (typeParams.Length > 0 || collection.Length > 0)
			reference = _g335.None;
		else
			reference = _g1442._g1505(name);
		// Each branch below rejects a widening when _g2739 holds a sibling overload that would fit
		// better. For example, an Int argument fits a Double parameter unless a sibling overload
		// takes Float at this position.
		if (reference != _g335.None && type != _g335.None)
		{
			if (reference == type)
				return true;
			// When both sides are integral, the decision moves to IsIntegralCompatible.
			if (_g1442.Copyright_LorriVik_g1496(type))
			{
				if (_g1442.Copyright_LorriVik_g1496(reference))
					return IsIntegralCompatible(reference, type, parameter._g2739);
			}
			else if (type == _g335.Float)
			{
				if (_g1442.Copyright_LorriVik_g1496(reference) && !HasIntegralConflict(reference, parameter._g2739))
					return true;
			}
			else if (type == _g335.Double)
			{
				if (_g1442.Copyright_LorriVik_g1496(reference))
				{
					if (!HasIntegralConflict(reference, parameter._g2739) && !ContainsType(_g335.Float, parameter._g2739))
						return true;
				}
				else if (reference == _g335.Float)
				{
					if (!ContainsType(_g335.Float, parameter._g2739))
						return true;
				}
			}
			else if (type == _g335.Object)
			{
				if (_g1442.Copyright_LorriVik_g1496(reference))
				{
					if (!HasIntegralConflict(reference, parameter._g2739) && !ContainsType(_g335.Float, parameter._g2739) && !ContainsType(_g335.Double, parameter._g2739))
						return true;
				}
				else if (reference == _g335.Float)
				{
					if (!ContainsType(_g335.Float, parameter._g2739) && !ContainsType(_g335.Double, parameter._g2739))
						return true;
				}
				else if (reference == _g335.Double)
				{
					if (!ContainsType(_g335.Double, parameter._g2739))
						return true;
				}
				else
				{
					if (!ContainsType(reference, parameter._g2739))
						return true;
				}
			}
		}
		else if (reference == _g335.None)
		{
			if (type == _g335.Object)
				return true;

			// In case user entered a collection name, etc.
			if (type == _g335.None)
			{
				// The name is compared in three ways: exact equality, _g1545 applied from the
				// shorter name to the longer, and equality after _g1258 is applied to whichever
				// side contains a '.'.
				if (name.Length == parameter._g339.Length)
				{
					if (name == parameter._g339)
						return true;
				}
				else if (name.Length < parameter._g339.Length)
				{
					if (_g1442._g1545(name, parameter._g339))
						return true;
					if (parameter._g339.IndexOf('.') > -1 && _g1208._g1258(parameter._g339) == name)
						return true;
				}
				else if (name.Length > parameter._g339.Length)
				{
					if (_g1442._g1545(parameter._g339, name))
						return true;
					if (name.IndexOf('.') > -1 && _g1208._g1258(name) == parameter._g339)
						return true;
				}

				// The collection part gives the generic arity used to look up each type; without
				// one the arity is 0.
				int nameParamCount = collection.Length > 0 ? _g780._g789(collection) : 0;
				int paramCount = parameter.Copyright_LorriVik_g2496.Length > 0 ? _g780._g789(parameter.Copyright_LorriVik_g2496) : 0;
				var definition = _g2017._g2018.Copyright_LorriVik_g121(name, nameParamCount);
				bool canCheckUserMethod;
				if (definition == null)
				{
					canCheckUserMethod = false;
					definition = _g2017._g2018._g122(name, nameParamCount);
				}
				else
					canCheckUserMethod = true;

				if (definition != null)
				{
					var definition2 = _g2017._g2018.Copyright_LorriVik_g121(parameter._g339, paramCount);
					if (definition2 == null && !canCheckUserMethod)
						definition2 = _g2017._g2018._g122(parameter._g339, paramCount);

					if (definition2 != null)
					{
						if (definition._g277 == definition2._g277)
							return true;
						if (definition.Copyright_LorriVik_g281 != null && definition.Copyright_LorriVik_g281._g277 == definition2._g277)
							return true;
						if (definition.Interfaces != null)
						{
							foreach (var item in definition.Interfaces)
							{
								if (item._g277 == definition2._g277)
									return true;
							}
						}
					}
					return false;
				}
				else
				{
					// The fallback uses the _g2820 registry. It matches the parameter type against
					// the argument type itself, its base type, the base type's _g552 list, or its
					// own _g552 list.
					var definition3 = _g2820._g2018._g1137(name, nameParamCount);
					if (definition3 != null)
					{
						var definition4 = _g2820._g2018._g1137(parameter._g339, paramCount);
						if (definition4 != null)
						{
							if (definition3._g277 == definition4._g277)
								return true;
							if (definition3.Copyright_LorriVik_g281 != null)
							{
								if (definition3.Copyright_LorriVik_g281.TypeName == definition4._g277)
									return true;
								var type2 = _g2820._g2018._g1137(definition3.Copyright_LorriVik_g281.TypeName, definition3.Copyright_LorriVik_g281.GenericParameterCount);
								if (type2 != null)
								{
									foreach (var item in type2._g552)
									{
										if (item.TypeName == definition4._g277)
											return true;
									}
								}
							}
							if (definition3._g552 != null)
							{
								foreach (var item in definition3._g552)
								{
									if (item.TypeName == definition4._g277)
										return true;
								}
							}
							return false;
						}
						else
						{
							// When the argument's type is in _g2820 but the parameter's type is
							// not, the parameter's type is looked up in _g2017 and only the base
							// type and _g552 are compared.
							var definition5 = _g2017._g2018.Copyright_LorriVik_g121(parameter._g339, paramCount);
							if (definition5 == null)
								definition5 = _g2017._g2018._g122(parameter._g339, paramCount);
							if (definition5 != null)
							{
								if (definition3.Copyright_LorriVik_g281 != null && definition3.Copyright_LorriVik_g281.TypeName == definition5._g277)
									return true;
								if (definition3._g552 != null)
								{
									foreach (var item in definition3._g552)
									{
										if (item.TypeName == definition5._g277)
											return true;
									}
								}
								return false;
							}
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// A null set counts as empty.
	/// </summary>
	private static bool ContainsType(_g335 type, System.Collections.Generic.HashSet<_g335> types)
	{
		if (types != null)
		{
			foreach (var item in types)
			{
				if (item == type)
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when the set contains UnsignedShort, Int, UnsignedInt, Long or UnsignedLong. A null set
	/// gives false.
	/// </summary>
	private static bool ContainsIntegerType(System.Collections.Generic.HashSet<_g335> types)
	{
		if (types != null)
		{
			foreach (var item in types)
			{
				if (item == _g335.UnsignedShort || item == _g335.Int || item == _g335.UnsignedInt || item == _g335.Long || item == _g335.UnsignedLong)
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when the set holds any integral kind for which _g1536(type, item) holds.
	/// </summary>
	private static bool HasIntegralConflict(_g335 type, System.Collections.Generic.HashSet<_g335> types)
	{
		if (types != null)
		{
			foreach (var item in types)
			{
				if (_g1442.Copyright_LorriVik_g1496(item) && _g1442.Copyright_LorriVik_g1536(type, item))
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The argument must satisfy _g1536 against the parameter type. It is still refused when a
	/// sibling integral type that _g1493 combines with the parameter into the parameter's own type
	/// also satisfies _g1536 for the argument.
	/// </summary>
	private static bool IsIntegralCompatible(_g335 argumentType, _g335 parameterType, System.Collections.Generic.HashSet<_g335> types)
	{
		if (_g1442.Copyright_LorriVik_g1536(argumentType, parameterType))
		{
			if (types != null)
			{
				foreach (var item in types)
				{
					if (_g1442.Copyright_LorriVik_g1496(item) && _g1442._g1493(item, parameterType) == parameterType && _g1442.Copyright_LorriVik_g1536(argumentType, item))
						return false;
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true for a mismatch and false when every non-empty argument fits. Example: a
	/// signature with _g353 = 1 and _g352 = 2, without _g354, given three arguments returns true
	/// before any type check.
	/// </summary>
	public static bool _g517(System.Collections.Generic.List<string> arguments, Copyright_LorriVik_g346 signature, System.Collections.Generic.IReadOnlyList<_g2735> parameters)
	{
		int paramCount = arguments.Count;
		if (signature._g354)
		{
			// With _g354 set there is no upper limit, and only the first _g352 arguments are
			// type-checked.
			if (paramCount < signature._g353)
				return true;
		}
		else
		{
			if (paramCount > signature._g352)
				return true;
			if (paramCount < signature._g353)
				return true;
		}

		for (int i = 0; i < paramCount; i++)
		{
			if (signature._g354 && i >= signature._g352)
				break;
			string text = arguments[i].Trim();
			// An argument that is empty after trimming is accepted without a check. parameters is
			// indexed by argument position, so it needs an entry for each argument that is
			// checked.
			if (text.Length > 0 && !IsArgumentCompatible(text, parameters[i]))
				return true;
		}

		return false;
	}
}
