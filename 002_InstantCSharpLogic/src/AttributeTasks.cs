/*
 * Turns member references, call arguments and angle-bracket attribute blocks found in lines of
 * source text into C# text. MemberDefinition matches a reference to its member at a given position
 * in a line. It then rewrites the name to the declared spelling, applies a return type that is
 * built once and substituted with any generic arguments, and converts the call's arguments. For
 * ref and out parameters, that conversion can insert temporary-variable statements before or after
 * the line. The static helper class reads attribute blocks: it detects Out, Extension and
 * DllImport attributes and strips the leading blocks off a line. It then joins their converted
 * contents into one bracketed C# attribute list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ArgumentConverter = _g2523;
using CodeUnit = _g333;
using ConversionState = Copyright_LorriVik_g2281;
using GenericParameterMap = _g492;
using MemberAttribute = _g2735;
using StatementContext = _g1207;
using TypeReference = _g2468;

internal sealed partial class MemberDefinition : MemberBase
{
	/// <summary>
	/// Cached return type, filled in on the first read of ReturnType. It stays null when the member
	/// has no return value or an empty return-type name.
	/// </summary>
	private TypeReference _returnType;
	private readonly string _returnTypeName;
	private readonly string _returnFullTypeName;
	private readonly string _returnTypeSuffix;
	private readonly bool _returnTypeIsValueType;
	/// <summary>
	/// Set once _returnType has been built, so the getter creates the TypeReference only on the
	/// first read.
	/// </summary>
	private bool _returnTypeCreated;

	public bool IsExtensionMethod { get; }
	public Type ReflectedType { get; }

	/// <summary>
	/// The return-type strings are only stored here. No TypeReference exists until ReturnType is
	/// first read.
	/// </summary>
	public MemberDefinition(CodeUnit owner, string name, string returnTypeName, bool isShared, bool isPublic, Type reflectedType, string declaringTypeName, string declaringNamespace, int lineNumber, bool isFunction, bool isInvocable, string returnFullTypeName, string returnTypeSuffix, IReadOnlyList<MemberAttribute> attributes, int memberIndex, GenericParameterMap genericParameters, bool isOverridable, bool returnTypeIsValueType, bool hasOverloads, bool isExtensionMethod, bool isGenericMethod)
		: base(owner, name, isShared, isPublic, declaringTypeName, declaringNamespace, lineNumber, isFunction, isInvocable, attributes, memberIndex, genericParameters, isOverridable, hasOverloads, isGenericMethod)
	{
		_returnTypeName = returnTypeName;
		_returnTypeIsValueType = returnTypeIsValueType;
		_returnFullTypeName = returnFullTypeName;
		_returnTypeSuffix = returnTypeSuffix;
		IsExtensionMethod = isExtensionMethod;
		ReflectedType = reflectedType;
	}

	public override TypeReference ReturnType
	{
		get
		{
			// A null is returned, and nothing is cached, for members without a return value or
			// with an empty return-type name.
			if (HasReturnValue && !_returnTypeCreated && _returnTypeName.Length > 0)
			{
				// Built with the member's own GenericParameters, so generic placeholders in the
				// return type are kept for later substitution.
				_returnType = new TypeReference(_returnTypeName, _returnFullTypeName, _returnTypeSuffix, false, GenericParameters, _returnTypeIsValueType);
				_returnTypeCreated = true;
			}
			return _returnType;
		}
	}

	/// <summary>
	/// Copies name, generic arguments and array suffix from the cached return type and passes them
	/// by ref to _g780._g784. When that call returns true, a new TypeReference is built from the
	/// rewritten strings with an empty parameter map and a false value-type flag. Otherwise the
	/// cached object itself is returned unchanged.
	/// </summary>
	private TypeReference ResolveReturnType(string typeArguments, string methodTypeArguments = "")
	{
		TypeReference returnType = ReturnType;
		string typeName = returnType.TypeName;
		string fullTypeName = returnType.GenericArguments;
		string typeSuffix = returnType.ArraySuffix;
		if (_g780._g784(methodTypeArguments, returnType.Context, typeArguments, ref typeName, ref fullTypeName, ref typeSuffix, false))
		{
			// A fresh object is created so the cached _returnType, which every later match reuses,
			// is never altered.
			returnType = new TypeReference(typeName, fullTypeName, typeSuffix, false, new GenericParameterMap(), false);
		}
		return returnType;
	}

	/// <summary>
	/// On a match, optionally respells the name and, for members with a return value, applies the
	/// resolved return type over the matched range. It returns true for any match, even when
	/// nothing was rewritten, and false when the matcher finds no reference.
	/// </summary>
	public bool _g2069(ref string line, bool isStatement, bool isQualified, string containingTypeName, string originalName, ref int position)
	{
		string typeArguments;
		int referenceStart, referenceEnd;
		string methodTypeArguments;
		// isQualified picks ConvertCast rather than Cast. The final flag is true only when the
		// member has a return value whose type is a delegate.
		if (MethodReferenceMatcher.Copyright_LorriVik_g866(line, Name, position, _g334.Global, DeclaringTypeName, DeclaringTypeArity, null, out typeArguments, out referenceStart, out referenceEnd, out methodTypeArguments, true, containingTypeName, Signature, isStatement, isQualified ? _g332.ConvertCast : _g332.Cast, Parameters, HasOverloads, false, false, HasReturnValue && ReturnType.IsDelegate))
		{
			// When the option flag is off and the source spelling differs from Name, Name.Length
			// characters at position are overwritten with Name. For example, "foo" with Name "Foo"
			// becomes "Foo".
			if (!Options.Copyright_LorriVik_g2561._g2617 && originalName != Name)
			{
				line = _g558._g563(line, position, Name.Length, Name);
			}
			if (HasReturnValue)
			{
				// A parameterless member is skipped only when it is intrinsic, so the return-type
				// step still runs for intrinsic names that take parameters.
				if (Signature.ParameterCount != 0 || !IntrinsicMembers.IsIntrinsic(Name))
				{
					// When the reference wrote no explicit method type arguments and the member
					// takes parameters, they are inferred from the call's argument text between
					// position and referenceEnd.
					if (methodTypeArguments.Length == 0 && Signature.ParameterCount > 0)
					{
						methodTypeArguments = _g780.Figure_Out_Generic_Part_From_GenericType(line, position, referenceEnd, Parameters);
					}
					TypeReference returnType = ResolveReturnType(typeArguments, methodTypeArguments);
					int originalStart = referenceStart;
					bool applied;
					_g2468._g2512(returnType, ref line, ref referenceStart, ref referenceEnd, out applied);
					// Whatever shift _g2512 gave referenceStart is added to position so it still
					// points at the name. For example, a start moving from 10 to 16 moves position
					// forward by 6.
					position = position + (referenceStart - originalStart);
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Matches only invocable members. Unlike _g2069, it passes no parameter list or overload flag,
	/// calls _g2410._g2423 before the return type is applied, and never infers method type
	/// arguments.
	/// </summary>
	public bool _g2070(ref string line, bool isStatement, bool isQualified, string containingTypeName, string originalName, ref int position)
	{
		if (!IsInvocable)
		{
			return false;
		}
		string typeArguments;
		int referenceStart, referenceEnd;
		string methodTypeArguments;
		if (MethodReferenceMatcher.Copyright_LorriVik_g866(line, Name, position, _g334.Global, DeclaringTypeName, DeclaringTypeArity, null, out typeArguments, out referenceStart, out referenceEnd, out methodTypeArguments, true, containingTypeName, Signature, isStatement, isQualified ? _g332.ConvertCast : _g332.Cast, null, false, false, false, ReturnType.IsDelegate))
		{
			if (!Options.Copyright_LorriVik_g2561._g2617 && originalName != Name)
			{
				line = _g558._g563(line, position, Name.Length, Name);
			}
			// referenceEnd is passed by ref so the return-type rewrite below uses the end adjusted
			// by this call.
			_g2410._g2423(ref line, Name, position, ref referenceEnd);
			TypeReference returnType = ResolveReturnType(typeArguments, "");
			int originalStart = referenceStart;
			bool applied;
			_g2468._g2512(returnType, ref line, ref referenceStart, ref referenceEnd, out applied);
			position = position + (referenceStart - originalStart);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same flow as _g2070 but uses the matcher variant that takes IsShared and no signature. No
	/// method type arguments come back from it, so an empty string is used.
	/// </summary>
	public bool Copyright_LorriVik_g2071(ref string line, bool isStatement, bool isQualified, string containingTypeName, string originalName, ref int position)
	{
		string typeArguments;
		int referenceStart, referenceEnd;
		if (MethodReferenceMatcher._g867(line, Name, position, _g334.Global, IsShared, DeclaringTypeName, DeclaringTypeArity, null, out typeArguments, out referenceStart, out referenceEnd, true, containingTypeName, isStatement, isQualified ? _g332.ConvertCast : _g332.Cast, ReturnType.IsDelegate))
		{
			if (!Options.Copyright_LorriVik_g2561._g2617 && originalName != Name)
			{
				line = _g558._g563(line, position, Name.Length, Name);
			}
			TypeReference returnType = ResolveReturnType(typeArguments, "");
			int originalStart = referenceStart;
			bool applied;
			_g2468._g2512(returnType, ref line, ref referenceStart, ref referenceEnd, out applied);
			position = position + (referenceStart - originalStart);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts the top-level comma-separated arguments inside the parentheses at openParenIndex. It
	/// accepts when the count lies between RequiredParameterCount and ParameterCount, the type-name
	/// check passes and the arguments convert under AlternateName. With 3 parameters, 1 of them
	/// required, two arguments pass and four fail. Empty argument text returns false.
	/// </summary>
	public bool _g2098(ref string line, int position, string typeName, int openParenIndex, StringBuilder precedingStatements, List<string> followingStatements, int indent, ref bool insertedStatements, bool isNested, ConversionState state)
	{
		string arguments = _g290._g292(line, openParenIndex);
		if (arguments.Length > 0)
		{
			int argumentCount = _g1575.Copyright_LorriVik_g1611(arguments, ',', false).Count;
			if (argumentCount <= Signature.ParameterCount && !(argumentCount < Signature.RequiredParameterCount) && _g1442._g1545(typeName, DeclaringTypeName) && ConvertArguments(ref line, "", true, position, precedingStatements, followingStatements, indent, ref insertedStatements, isNested, state))
			{
				return true;
			}
		}
		return false;
	}

	public bool _g2099(ref string line, int position, string containingTypeName, bool isStatement, StringBuilder precedingStatements, List<string> followingStatements, int indent, bool isQualified, ref bool insertedStatements, bool isNested, ConversionState state)
	{
		string typeArguments;
		int referenceStart, referenceEnd;
		string methodTypeArguments;
		// Both the reference match and the argument conversion must succeed; the matched type
		// arguments feed the generic substitution of each parameter.
		if (MethodReferenceMatcher.Copyright_LorriVik_g866(line, Name, position, _g334.Global, DeclaringTypeName, DeclaringTypeArity, null, out typeArguments, out referenceStart, out referenceEnd, out methodTypeArguments, true, containingTypeName, Signature, isStatement, isQualified ? _g332.ConvertCast : _g332.Cast, Parameters, HasOverloads, false, false, Signature._g347 && ReturnType.IsDelegate) && ConvertArguments(ref line, typeArguments, false, position, precedingStatements, followingStatements, indent, ref insertedStatements, isNested, state))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Finds the open parenthesis after the name and reads the argument text. It applies
	/// named-argument handling, fills in omitted optional arguments and converts each argument by
	/// value or as ref/out. When anything changed, it writes the list back in place. It returns
	/// false when there are no parameters, no parenthesis, a failed named-argument or
	/// optional-argument step, an overload rejection, or a name that can't be found again after
	/// inserted statements. A blank list returns true with the line untouched.
	/// </summary>
	private bool ConvertArguments(ref string line, string typeArguments, bool useAlternateName, int position, StringBuilder precedingStatements, List<string> followingStatements, int indent, ref bool insertedStatements, bool isNested, ConversionState state)
	{
		string name;
		if (useAlternateName)
		{
			name = AlternateName;
		}
		else
		{
			name = Name;
		}
		if (Parameters == null)
		{
			return false;
		}
		int openParen;
		string methodTypeArguments;
		openParen = _g1208._g1249(line, position, name, out methodTypeArguments);
		if (openParen == -1)
		{
			return false;
		}
		string arguments = _g290._g292(line, openParen);
		// Recorded before CheckForNamedArguments can rewrite arguments, so the final splice
		// replaces exactly the original text after the parenthesis.
		int originalLength = arguments.Length;
		bool hasNamedArguments;
		List<int> argumentOrder;
		bool namedArgumentsFailed;
		// The rebuild step below reads argumentOrder as follows: -1 marks a positional entry, and
		// any other value is the index of the named parameter.
		hasNamedArguments = DeclarationFormatter.CheckForNamedArguments(ref arguments, Signature.ParameterCount, Parameters, out argumentOrder, out namedArgumentsFailed);
		if (namedArgumentsFailed)
		{
			return false;
		}
		List<string> argumentList;
		bool changed, optionalArgumentsAdded, insertedBefore;
		if (!string.IsNullOrWhiteSpace(arguments))
		{
			argumentList = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
			for (int index = 0; index < argumentList.Count; index++)
			{
				argumentList[index] = argumentList[index].Trim();
			}
			// Only for the alternate-name path of an overloaded member with parameters: when the
			// overload check returns true, conversion is declined.
			if (useAlternateName && HasOverloads && Signature.ParameterCount > 0 && OverloadRegistry._g517(argumentList, Signature, Parameters))
			{
				return false;
			}
		}
		else
		{
			return true;
		}
		changed = false;
		optionalArgumentsAdded = false;
		// Runs only when optional parameters exist. The fill step may add entries to argumentList
		// and set changed.
		if (Signature.ParameterCount > Signature.RequiredParameterCount)
		{
			bool fillFailed;
			DeclarationFormatter.CheckIDeclarationInVBXMLDeclarationsList(Parameters, argumentList, ref changed, out fillFailed);
			if (fillFailed)
			{
				return false;
			}
			if (changed)
			{
				optionalArgumentsAdded = true;
			}
		}
		insertedBefore = false;
		if (arguments.Length > 0 || optionalArgumentsAdded)
		{
			for (int index = 0; index < argumentList.Count; index++)
			{
				ArgumentConverter converter;
				string typeName, fullTypeName, typeSuffix;
				// With a parameter array, each argument at RequiredParameterCount or later uses
				// the type names of the parameter at that index and an empty suffix. With 1
				// required parameter, the arguments (a, b, c) leave b and c converted with
				// Parameters[1]'s names.
				if (Signature.HasParamArray)
				{
					bool isArrayCreation = false;
					string arrayType, arrayBounds, arrayInitializer;
					// A single trailing array-creation expression with an initializer, placed
					// exactly at the parameter-array position, is passed through unconverted.
					if (index == Signature.RequiredParameterCount && index == argumentList.Count - 1 && _g1442._g144(argumentList[index], out arrayType, out arrayBounds, out arrayInitializer, false, false) && arrayInitializer.Length > 0)
					{
						isArrayCreation = true;
					}
					if (index >= Signature.RequiredParameterCount)
					{
						if (isArrayCreation || argumentList[index] == null)
						{
							continue;
						}
						ArgumentConverter paramArrayConverter = new ArgumentConverter(Parameters[Signature.RequiredParameterCount].TypeName, Parameters[Signature.RequiredParameterCount].FullTypeName, "");
						string paramArrayArgument = argumentList[index];
						// A failed conversion leaves that argument as written; continue skips the
						// per-parameter path for every parameter-array position.
						if (!paramArrayConverter.TryConvert(ref paramArrayArgument, false))
						{
							continue;
						}
						argumentList[index] = paramArrayArgument;
						changed = true;
						continue;
					}
				}
				typeName = Parameters[index].TypeName;
				fullTypeName = Parameters[index].FullTypeName;
				typeSuffix = Parameters[index].TypeSuffix;
				// When generic substitution rewrites the parameter's type, a fresh converter is
				// built for the substituted type. Otherwise the parameter's prebuilt converter,
				// possibly null, is used.
				if (_g780._g784(methodTypeArguments, Parameters[index].GenericParameters, typeArguments, ref typeName, ref fullTypeName, ref typeSuffix, false))
				{
					converter = new ArgumentConverter(typeName, fullTypeName, typeSuffix);
				}
				else
				{
					converter = Parameters[index].Converter;
				}
				// Ref and out arguments get no value conversion; they are handled by
				// ConvertByRefArgument below.
				if (converter != null && argumentList[index] != null && !Parameters[index].IsByRef && !Parameters[index].IsOut)
				{
					string argument = argumentList[index];
					if (converter.TryConvert(ref argument, false))
					{
						changed = true;
						argumentList[index] = argument;
					}
				}
				if (Parameters[index].IsByRef || Parameters[index].IsOut)
				{
					string argument = argumentList[index];
					bool insertedAfter;
					ConvertByRefArgument(ref line, Parameters[index]._name, typeName, fullTypeName, typeSuffix, ref argument, Parameters[index].IsByRef, Parameters[index].IsOut, precedingStatements, followingStatements, indent, ref changed, out insertedBefore, out insertedAfter, ref insertedStatements, isNested, Parameters[index].GenericParameters);
					argumentList[index] = argument;
					// When a statement was inserted before the line, the shared conversion state
					// is notified. Its _g2314 member is also notified when _g2313 is set.
					if (insertedBefore)
					{
						state.Copyright_LorriVik_g2311._g3045();
						if (state._g2313)
						{
							state._g2314._g3044(true);
							state._g2314._g3045(true);
						}
					}
					// Inserting statements can reshape line, so the name is searched for again
					// from the start and the open parenthesis is found again. If the name is gone,
					// the conversion fails.
					if (insertedBefore || insertedAfter)
					{
						position = _g1575._g1614(line, name, 0, false);
						if (position == -1)
						{
							return false;
						}
						openParen = _g1208._g1249(line, position, name);
					}
				}
			}
		}
		// The list is rebuilt only when some argument changed, joined with ", ".
		if (changed)
		{
			string newArguments = "";
			for (int index = 0; index < argumentList.Count; index++)
			{
				newArguments += argumentList[index];
				if (index < argumentList.Count - 1)
				{
					newArguments += ", ";
				}
			}
			// Named order is restored by splitting the joined text again. A named entry becomes
			// "name: value" using the value at its parameter index, and a positional one uses its
			// own slot. Order [-1, 2] over [x, y, z] gives "x, p: z", where p is the name of
			// Parameters[2].
			if (hasNamedArguments && argumentOrder != null)
			{
				List<string> splitArguments = _g1575.Copyright_LorriVik_g1611(newArguments, ',', false);
				newArguments = "";
				for (int orderIndex = 0; orderIndex < argumentOrder.Count; orderIndex++)
				{
					int parameterIndex = argumentOrder[orderIndex];
					bool isNamed = !(parameterIndex == -1);
					if (orderIndex > 0)
					{
						newArguments += ", ";
					}
					if (isNamed)
					{
						newArguments = newArguments + Parameters[parameterIndex]._name + ": " + splitArguments[parameterIndex].Trim();
					}
					else
					{
						newArguments += splitArguments[orderIndex].Trim();
					}
				}
			}
			// Replaces the originalLength characters right after the open parenthesis with the
			// rebuilt argument text.
			line = _g558._g563(line, openParen + 1, originalLength, newArguments);
			if (!Options.Copyright_LorriVik_g2561._g2617 && position < line.Length)
			{
				ReadOnlySpan<char> nameSpan = line.AsSpan().Slice(position, name.Length);
				if (nameSpan.SequenceEqual(name.AsSpan()) && _g558.Copyright_LorriVik_g561(nameSpan, name))
				{
					line = _g558._g563(line, position, name.Length, name);
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Arguments that already carry ref or out are left alone. Otherwise, when the analysis asks
	/// for a temporary, a declaration is converted and inserted before the statement. If a
	/// write-back is needed, the assignment "original = temporary" goes after it. Finally, "ref "
	/// or "out " is prefixed and changed is set.
	/// </summary>
	private void ConvertByRefArgument(ref string line, string parameterName, string typeName, string fullTypeName, string typeSuffix, ref string argument, bool isByRef, bool isOut, StringBuilder precedingStatements, List<string> followingStatements, int indent, ref bool changed, out bool insertedBefore, out bool insertedAfter, ref bool insertedStatements, bool isNested, GenericParameterMap genericParameters)
	{
		insertedBefore = false;
		insertedAfter = false;
		// Kept before any "()" is stripped, so the analysis and the write-back use the argument as
		// written.
		string originalArgument = argument;
		if (_g3068.HasRefOrOutModifier(argument))
		{
			return;
		}
		bool isCall, needsTemporary, needsWriteBack, passValue;
		StatementContext context;
		_g3068.AnalyzeRefArgument(line, originalArgument, out isCall, out needsTemporary, out needsWriteBack, out passValue, out context, isNested);
		if (needsTemporary)
		{
			// For a call argument, a trailing "()" is removed before the text is used to
			// initialise the temporary.
			if (isCall && _g558._g567(argument, "()"))
			{
				argument = argument.Substring(0, argument.Length - "()".Length);
			}
			string simpleTypeName = _g780._g793(fullTypeName);
			string suffix = _g1208._g1285(typeSuffix);
			string temporaryName, declaration;
			// A ref temporary is created from the argument value (passValue also goes in). An out
			// temporary gets only a declaration, since its value comes from the call.
			if (isByRef)
			{
				_g2410.CreateTempVariable(typeName, simpleTypeName, suffix, argument.Trim(), passValue, genericParameters, out declaration, out temporaryName);
			}
			else
			{
				_g2410.CreateTempVariableDeclaration(typeName, simpleTypeName, suffix, out declaration, out temporaryName);
			}
			string convertedDeclaration = MainPass._g2279(declaration, true, null, false);
			argument = temporaryName;
			_g1208._g1292(ref line, context, precedingStatements, convertedDeclaration, followingStatements, indent, ref insertedStatements, out insertedBefore, "");
			if (needsWriteBack)
			{
				// For example, the argument obj.Prop with temporary t gives the following
				// statement "obj.Prop = t".
				_g1208._g1293(ref line, context, followingStatements, indent, originalArgument + " = " + temporaryName, ref insertedAfter, true);
			}
		}
		if (isByRef)
		{
			argument = "ref " + argument.Trim();
		}
		else
		{
			argument = "out " + argument.Trim();
		}
		changed = true;
	}
}

/// <summary>
/// Static helpers that read attribute blocks written in angle brackets and convert them to a C#
/// bracketed attribute list.
/// </summary>
internal static class _g2102
{
	/// <summary>
	/// True for a line whose first non-blank character is '&lt;', unless the helper matches it
	/// against "&lt;%" or "&lt;/".
	/// </summary>
	public static bool _g2103(string line)
	{
		string trimmed = line.TrimStart();
		if (trimmed.StartsWith('<'))
		{
			if (_g558._g565(trimmed, "<%") || _g558._g565(trimmed, "</"))
			{
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Empty input gives false. Otherwise the inner text is split at top-level commas, and the
	/// result is true when any entry is an Out attribute.
	/// </summary>
	public static bool HasOutAttribute(string attributeBlock)
	{
		if (attributeBlock.Length == 0)
		{
			return false;
		}
		List<string> attributes = _g1575.Copyright_LorriVik_g1611(_g290.ElvaLin_g291(attributeBlock, 0), ',', false);
		for (int index = 0; index < attributes.Count; index++)
		{
			if (IsOutAttribute(attributes[index].Trim()))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rewrites "OutAttribute" to "Out", drops a trailing "()" and removes '@' before Out. It then
	/// compares against the bare and namespace-qualified forms, so
	/// "System.Runtime.InteropServices.OutAttribute()" matches the last form.
	/// </summary>
	private static bool IsOutAttribute(string attribute)
	{
		attribute = _g1575._g1608(attribute, "OutAttribute", "Out", false, false);
		if (_g558._g567(attribute, "()"))
		{
			attribute = attribute.Substring(0, attribute.Length - "()".Length);
		}
		attribute = attribute.Replace("@Out", "Out");
		return _g558.Copyright_LorriVik_g561(attribute, "Out") || _g558.Copyright_LorriVik_g561(attribute, "InteropServices.Out") || _g558.Copyright_LorriVik_g561(attribute, "Runtime.InteropServices.Out") || _g558.Copyright_LorriVik_g561(attribute, "System.Runtime.InteropServices.Out");
	}

	/// <summary>
	/// Same scan as HasOutAttribute but tests each entry with _g2107.
	/// </summary>
	public static bool HasExtensionAttribute(string attributeBlock)
	{
		if (attributeBlock.Length == 0)
		{
			return false;
		}
		List<string> attributes = _g1575.Copyright_LorriVik_g1611(_g290.ElvaLin_g291(attributeBlock, 0), ',', false);
		for (int index = 0; index < attributes.Count; index++)
		{
			if (_g2107(attributes[index].Trim()))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rewrites "ExtensionAttribute" to "Extension" and drops a trailing "()". It then accepts the
	/// bare name or its CompilerServices, Runtime.CompilerServices or
	/// System.Runtime.CompilerServices qualified forms.
	/// </summary>
	public static bool _g2107(string attribute)
	{
		attribute = _g1575._g1608(attribute, "ExtensionAttribute", "Extension", false, false);
		if (_g558._g567(attribute, "()"))
		{
			attribute = attribute.Substring(0, attribute.Length - "()".Length);
		}
		return _g558.Copyright_LorriVik_g561(attribute, "Extension") || _g558.Copyright_LorriVik_g561(attribute, "CompilerServices.Extension") || _g558.Copyright_LorriVik_g561(attribute, "Runtime.CompilerServices.Extension") || _g558.Copyright_LorriVik_g561(attribute, "System.Runtime.CompilerServices.Extension");
	}

	/// <summary>
	/// Only the first attribute in the block is checked. The leading '&lt;' and blanks are
	/// stripped, at most one namespace prefix is removed, and the rest must start with DllImport.
	/// </summary>
	public static bool IsDllImport(string attributeBlock)
	{
		string attribute = attributeBlock.Trim().TrimStart('<').TrimStart();
		foreach (string prefix in new[] { "System.Runtime.InteropServices.", "Runtime.InteropServices.", "InteropServices." })
		{
			if (_g1575.Copyright_LorriVik_g1591(attribute, 0, prefix, false, false))
			{
				attribute = attribute.Substring(prefix.Length);
				break;
			}
		}
		return _g1575.Copyright_LorriVik_g1591(attribute, 0, "DllImport", false, false);
	}

	/// <summary>
	/// Strips attribute blocks off the line and returns them with their angle brackets. The loop
	/// goes on only while the helper reports '&lt;' at the start of what remains, so "&lt;A&gt;
	/// &lt;B&gt; Sub F()" yields "&lt;A&gt;" and "&lt;B&gt;" and leaves "Sub F()". It stops early
	/// on an unmatched '&lt;' or when AppCore._g43 is set, keeping the blocks found so far.
	/// </summary>
	public static void ExtractAttributeBlocks(ref string line, out List<string> attributeBlocks)
	{
		attributeBlocks = new List<string>();
		int openIndex;
		while ((openIndex = line.IndexOf('<', 0)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			int closeIndex = _g290._g295(line, openIndex);
			if (closeIndex == -1)
			{
				return;
			}
			attributeBlocks.Add(line.Substring(openIndex, 1 + closeIndex - openIndex));
			// The remainder is left-trimmed so the next block, if any, starts right at the cut.
			line = line.Substring(0, openIndex) + line.Substring(closeIndex + 1).TrimStart();
			if (_g1575._g1630(line, 0) != '<')
			{
				break;
			}
		}
	}

	/// <summary>
	/// Joins the contents of all extracted blocks into one list wrapped in '[' and ']'. Blocks
	/// "&lt;A, B&gt;" and "&lt;C&gt;" give "[A, B, C]" after each entry is converted. When nothing
	/// remains, attributes stays empty.
	/// </summary>
	public static void _g2109(ref string line, out string attributes)
	{
		attributes = "";
		List<string> attributeBlocks;
		ExtractAttributeBlocks(ref line, out attributeBlocks);
		foreach (string attributeBlock in attributeBlocks)
		{
			string contents = attributeBlock.Substring(1, attributeBlock.Length - 2).Trim();
			if (contents.Length != 0)
			{
				// Only text with a target colon has its assembly target spelling normalised, for
				// example "Assembly:" becomes "assembly:".
				if (contents.IndexOf(':') > -1)
				{
					contents = _g1575._g1609(contents, "assembly: GUID", "assembly: Guid", false, false);
					contents = _g1575._g1609(contents, "Assembly:", "assembly:", false, false);
					contents = _g1575._g1609(contents, "Assembly:", "", true, true);
				}
				string convertedAttributes = "";
				foreach (string part in _g1575.Copyright_LorriVik_g1611(contents, ',', false))
				{
					string attribute = part.Trim();
					// Entries for which the search for HideModuleName returns a non-negative index
					// are dropped from the output.
					if (_g558._g570(attribute, "HideModuleName") <= -1)
					{
						if (!Options.Copyright_LorriVik_g2561.LeaveAttributesUnconverted)
						{
							ConvertAttribute(ref attribute);
						}
						if (convertedAttributes.Length > 0)
						{
							convertedAttributes += ", ";
						}
						convertedAttributes += attribute;
					}
				}
				if (convertedAttributes.Length > 0)
				{
					if (attributes.Length > 0)
					{
						attributes = attributes + ", ";
					}
					attributes = attributes + convertedAttributes;
				}
			}
		}
		if (attributes.Length > 0)
		{
			attributes = "[" + attributes + "]";
		}
	}

	/// <summary>
	/// Sets named arguments aside and keeps positional ones. It then detaches any assembly: or
	/// return: target and the global-scope prefix and adds an "Attribute" suffix. The result is
	/// converted as the right side of a "new" assignment, then the suffix that was added is
	/// removed. Named arguments go back in before the closing parenthesis, and the target is
	/// re-attached.
	/// </summary>
	private static void ConvertAttribute(ref string attribute)
	{
		string namedArguments = "";
		int openParen = attribute.IndexOf('(');
		int closeParen;
		string target;
		bool isGlobal, addedSuffix, hadNoArguments;
		if (openParen > -1)
		{
			closeParen = _g290._g295(attribute, openParen);
			if (closeParen > -1)
			{
				string arguments = _g290._g292(attribute, openParen, closeParen);
				if (arguments.Length > 0)
				{
					List<string> argumentList = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
					attribute = attribute.Substring(0, openParen);
					string positionalArguments = "";
					bool inNamedArguments = false;
					for (int index = 0; index < argumentList.Count; index++)
					{
						string argument = argumentList[index].Trim();
						// Once one ":=" argument is seen, every later argument is treated as
						// named. ":=" becomes "=", and each named argument is converted on its
						// own.
						if (inNamedArguments || _g1575._g1614(argument, ":=", 0, true) > -1)
						{
							if (namedArguments.Length > 0)
							{
								namedArguments += ", ";
							}
							argument = _g1575._g1608(argument, ":=", "=", false, true);
							int equalsIndex = argument.IndexOf('=');
							if (_g810._g840(argument.Substring(0, equalsIndex)))
							{
								argument = "@" + argument;
							}
							argument = MainPass._g2279(argument, true, null, false).TrimEnd(';');
							namedArguments += argument;
							inNamedArguments = true;
						}
						else
						{
							if (positionalArguments.Length > 0)
							{
								positionalArguments += ", ";
							}
							positionalArguments += argument;
						}
					}
					// "Foo(1, Bar:=2)" becomes "Foo(1)" here, with "Bar = 2" or similar held in
					// namedArguments until after conversion.
					attribute = attribute + "(" + positionalArguments + ")";
				}
			}
			else
			{
				// An unmatched '(' leaves the attribute exactly as written.
				return;
			}
		}
		if (_g558._g565(attribute, "assembly:") || _g558._g565(attribute, "return:"))
		{
			int colonIndex = attribute.IndexOf(':');
			target = attribute.Substring(0, colonIndex);
			attribute = attribute.Substring(colonIndex + 1).TrimStart();
		}
		else
		{
			target = "";
		}
		if (_g558._g565(attribute, "DorbevoGlobalScope."))
		{
			isGlobal = true;
			attribute = attribute.Substring("DorbevoGlobalScope.".Length);
		}
		else
		{
			isGlobal = false;
		}
		addedSuffix = false;
		openParen = attribute.IndexOf('(');
		// The suffix is added only when missing, giving "Foo" → "FooAttribute" and "Foo(1)" →
		// "FooAttribute(1)"; addedSuffix records this.
		if (openParen == -1)
		{
			hadNoArguments = true;
			if (!_g558._g567(attribute, "Attribute"))
			{
				addedSuffix = true;
				attribute = attribute + "Attribute";
			}
		}
		else
		{
			hadNoArguments = false;
			string attributeName = attribute.Substring(0, openParen).TrimEnd();
			if (!_g558._g567(attributeName, "Attribute"))
			{
				addedSuffix = true;
				attribute = attributeName + "Attribute" + attribute.Substring(openParen);
			}
		}
		// The text is wrapped as an assignment of a new expression so the statement converter can
		// translate it. The wrapper prefix and any trailing ';' are then removed.
		attribute = MainPass._g2279("attribute_conversion_prefix = new " + attribute, true, null, false).TrimEnd(';');
		if (_g558._g565(attribute, "attribute_conversion_prefix = new "))
		{
			attribute = attribute.Substring("attribute_conversion_prefix = new ".Length);
		}
		openParen = attribute.IndexOf('(');
		if (openParen > -1)
		{
			// Only a suffix added above is removed, so a name written as "FooAttribute" keeps it.
			if (addedSuffix)
			{
				string attributeName = attribute.Substring(0, openParen).TrimEnd();
				if (_g558._g567(attributeName, "Attribute"))
				{
					attribute = attributeName.Substring(0, attributeName.Length - "Attribute".Length) + attribute.Substring(openParen);
				}
			}
			// An attribute written without parentheses loses any "()" the conversion produced.
			if (hadNoArguments && _g558._g567(attribute, "()"))
			{
				attribute = attribute.Substring(0, attribute.Length - "()".Length);
			}
			if (isGlobal)
			{
				attribute = "DorbevoGlobalScope." + attribute;
			}
			if (namedArguments.Length > 0)
			{
				openParen = attribute.IndexOf('(');
				closeParen = _g290._g295(attribute, openParen);
				if (closeParen > -1)
				{
					// Empty parentheses take the named arguments with no comma: "Foo()" becomes
					// "Foo(Bar = 2)", while "Foo(1)" becomes "Foo(1, Bar = 2)".
					if (_g1575._g1632(attribute, closeParen - 1) == '(')
					{
						attribute = attribute.Insert(closeParen, namedArguments);
					}
					else
					{
						attribute = attribute.Insert(closeParen, ", " + namedArguments);
					}
				}
			}
		}
		// The detached target is restored with ": ", for example "assembly: Guid(...)".
		attribute = (target.Length > 0 ? target + ": " : "") + attribute;
	}
}
