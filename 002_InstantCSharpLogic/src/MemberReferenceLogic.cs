/*
 * Rewrites a source expression string so that it fits one declared target type, adding casts,
 * System.Convert calls, literal suffixes, default values or array creation text. The constructor
 * sorts the target (type name, generic arguments, array suffix) once into a _g335 Category, a
 * nullable flag, one kind flag and a default value. TryConvert first tries operand-wise conversion
 * of paired and conditional forms and a default-value shortcut, then handles array targets itself
 * or dispatches on the kind flag to one static TryConvertTo helper. _g2558 finds the operand on
 * either side of an operator inside a larger expression, runs it through TryConvert, writes the
 * result back in place and moves the caller's two indices by the length change. A true result
 * tells the caller to take the rewritten expression.
 */
using System;
using System.Collections.Generic;
using TypeParameterLookup = _g492;

/// <summary>
/// Holds one target type's classification; every field is fixed by the constructor, so one instance
/// can convert any number of expressions for the same target.
/// </summary>
internal sealed class _g2523
{
	/// <summary>
	/// May differ from the declared name: a nullable target whose first generic argument has a
	/// category is collapsed to that argument's name.
	/// </summary>
	private readonly string typeName;
	private readonly string arraySuffix;
	/// <summary>
	/// Emptied when a nullable target is collapsed to its inner type.
	/// </summary>
	private readonly string genericArguments;
	/// <summary>
	/// Text that replaces an expression equal to _g1687._g1770 when defaultIsNothing is false.
	/// </summary>
	private readonly string defaultValue;
	/// <summary>
	/// True when defaultValue is the _g1687._g1770 literal itself, which turns off the replacement
	/// in TryConvert.
	/// </summary>
	private readonly bool defaultIsNothing;
	/// <summary>
	/// Set only for a Char element with the exact suffix "[]"; suffixes such as "[,]" or "[][]"
	/// leave it false.
	/// </summary>
	private readonly bool isCharArray;
	private readonly bool isObjectArray;
	/// <summary>
	/// Taken from the suffix by _g1575._g1628 with '['; values above 1 turn on the nested-brace
	/// rewriting and the multi-level empty-array form in TryConvert.
	/// </summary>
	private readonly int arrayRank;
	/// <summary>
	/// The kind flags from here to isDelegate exclude each other: the constructor's final block
	/// sets at most one, and TryConvert tests them in one else-if chain.
	/// </summary>
	private readonly bool isObject;
	private readonly bool isIntegral;
	private readonly bool isEnum;
	private readonly bool isDouble;
	private readonly bool isFloat;
	private readonly bool isString;
	private readonly bool isChar;
	private readonly bool isBoolean;
	private readonly bool isDecimal;
	private readonly bool isIntPtr;
	private readonly bool isUIntPtr;
	private readonly bool isDate;
	private readonly bool isDelegate;
	/// <summary>
	/// True only for a target with generic arguments, no array suffix and no simple category whose
	/// name _g1442.ElvaLin_g1551 accepts.
	/// </summary>
	public bool IsNullable { get; }
	/// <summary>
	/// None for arrays, generic types and names ending in ')'; otherwise the category _g1442._g1505
	/// gives for the name, or for the inner type of a nullable.
	/// </summary>
	public _g335 Category { get; }
	/// <summary>
	/// The steps run in order: category, nullable unwrapping, array details, default value, kind
	/// flag; each step reads what the one before it set.
	/// </summary>
	public _g2523(string declaredTypeName, string declaredGenericArguments, string declaredArraySuffix)
	{
		typeName = declaredTypeName;
		genericArguments = declaredGenericArguments;
		arraySuffix = declaredArraySuffix;
		// An element type with an array suffix never gets a scalar category, so "int" with "[]"
		// stays None here and is handled by the array branch below.
		if (arraySuffix.Length > 0 || genericArguments.Length > 0)
		{
			Category = _g335.None;
		}
		else if (typeName.EndsWith(')'))
		{
			Category = _g335.None;
		}
		else
		{
			Category = _g1442._g1505(typeName);
		}
		// The first block already set None whenever generics are present, so this effectively asks
		// only for generics without an array suffix.
		if (arraySuffix.Length == 0 && Category == _g335.None && genericArguments.Length > 0)
		{
			IsNullable = _g1442.ElvaLin_g1551(typeName);
		}
		if (IsNullable)
		{
			// The first generic argument is looked up; if it has a category the target becomes
			// that plain type, while IsNullable stays true so helpers keep _g1687._g1770 as a
			// valid value.
			string capturedIdentifier = _g780.ElvaLin_g786(genericArguments, 0);
			Category = _g1442._g1505(capturedIdentifier);
			if (Category != _g335.None)
			{
				typeName = capturedIdentifier;
				genericArguments = "";
			}
		}
		// Looks up the element name, not Category, because Category is None for every array
		// target.
		if (arraySuffix.Length > 0)
		{
			switch (_g1442._g1505(typeName))
			{
				case _g335.Char:
				{
					isCharArray = arraySuffix == "[]";
					break;
				}
				case _g335.Object:
				{
					isObjectArray = true;
					break;
				}
			}

			arrayRank = _g1575._g1628(arraySuffix, '[');
		}
		// Nullable and array targets take _g1687._g1770 as default, so TryConvert never replaces
		// it for them.
		if (IsNullable || arraySuffix.Length > 0)
		{
			defaultValue = _g1687._g1770;
			defaultIsNothing = true;
		}
		else if (Category == _g335.None)
		{
			// When the name is a method or class type parameter, as _g492 reports, the default is
			// written as "default(T)" instead of a lookup.
			TypeParameterLookup typeParameters = new TypeParameterLookup(typeName, genericArguments);
			if (typeParameters.MethodParameterIndex > -1 || typeParameters.ClassParameterIndex > -1)
			{
				defaultValue = "default(" + typeName + ")";
			}
			else
			{
				defaultValue = DefaultValues.Get(typeName, genericArguments, true);
				defaultIsNothing = defaultValue == _g1687._g1770;
			}
		}
		else
		{
			defaultValue = DefaultValues.Get(Category);
			defaultIsNothing = defaultValue == _g1687._g1770;
		}

		// Only plain names with no category can be enums or System.Delegate; categorized names
		// become integral or one of the scalar flags.
		if (Category == _g335.None)
		{
			if (Copyright_LorriVik_g741._g135(typeName))
			{
				isEnum = true;
			}
			else if (typeName == "System.Delegate")
			{
				isDelegate = true;
			}
		}
		else if (_g1442.Copyright_LorriVik_g1496(Category))
		{
			isIntegral = true;
		}
		else
		{
			switch (Category)
			{
				case _g335.Float:
				{
					isFloat = true;
					break;
				}
				case _g335.Double:
				{
					isDouble = true;
					break;
				}
				case _g335.Char:
				{
					isChar = true;
					break;
				}
				case _g335.String:
				{
					isString = true;
					break;
				}
				case _g335.Object:
				{
					isObject = true;
					break;
				}
				case _g335.Boolean:
				{
					isBoolean = true;
					break;
				}
				case _g335.Date:
				{
					isDate = true;
					break;
				}
				case _g335.Decimal:
				{
					isDecimal = true;
					break;
				}
				case _g335.IntPtr:
				{
					isIntPtr = true;
					break;
				}
				case _g335.UIntPtr:
				{
					isUIntPtr = true;
					break;
				}
			}
		}
	}

	/// <summary>
	/// isComparison marks the expression as one side of a comparison, which makes several helpers
	/// leave literals alone or cast less. The steps run in a fixed order and the first one that
	/// rewrites wins.
	/// </summary>
	public bool TryConvert(ref string expression, bool isComparison)
	{
		// Paired and If/IIf forms are tried first so each operand is converted on its own instead
		// of the whole text.
		if (expression != null && TryConvertOperands(ref expression))
		{
			return true;
		}

		// String targets are left out, so _g1687._g1770 is kept for them.
		if (!defaultIsNothing && Category != _g335.String && expression.Trim() == _g1687._g1770)
		{
			expression = defaultValue;
			return true;
		}

		// Lambdas are wrapped in a delegate cast only for System.Delegate targets, and never in
		// comparisons.
		if (isDelegate && ! isComparison && TryCoerceLambdaToDelegate(ref expression))
		{
			return true;
		}

		// Array targets are fully handled in this block: it returns before the scalar dispatch
		// below in every case.
		if (arraySuffix.Length > 0)
		{
			if (!isComparison && !isObjectArray && _g1442._g144(expression, out string sourceType, out string sourceGenerics, out string sourceArray, false, false))
			{
				// A source typed as Array gets an explicit cast to the concrete array type, e.g.
				// target int with "[]" turns "arr" into "(int[])arr".
				if (sourceType == "System.Array" || sourceType == "Array")
				{
					if (typeName != "System.Array" && typeName != "Array")
					{
						expression = "(" + typeName + genericArguments + arraySuffix + ")" + expression;
						return true;
					}
				}
				// A single (non-array) Object source is handed to CastConversions, which reports
				// through addedCast whether it wrapped the text.
				if (_g1442._g1505(sourceType) == _g335.Object && sourceArray.Length == 0)
				{
					string couldAssign = CastConversions.ConvertExpressionToType(expression, typeName + genericArguments + arraySuffix, _g335.None, out bool addedCast);
					if (addedCast)
					{
						expression = couldAssign;
						return true;
					}
				}
			}

			// Each "({" with a matching close becomes an array creation. The closing character is
			// removed first because it lies after i, so the later replacement at i still points at
			// the right character.
			if (arrayRank > 1)
			{
				bool addedNew = false;
				string combinedInitialization = expression;
				int i = -1;
				while ((i = _g1575._g1614(combinedInitialization, "({", i + 1, true)) > -1)
				{
					int closingBrace = _g290._g295(combinedInitialization, i);
					if (closingBrace > -1)
					{
						addedNew = true;
						// Counts "({" pairs that follow back to back, so "({({" at i gives depth 2
						// and inserted text ending in "[][] ".
						int extraParentheses = i + "({".Length;
						int arrayDepthAfter = 1;
						for (; extraParentheses < combinedInitialization.Length - 2 && combinedInitialization.Substring(extraParentheses, "({".Length) == "({"; extraParentheses += "({".Length)
						{
							++arrayDepthAfter;
						}
						combinedInitialization = combinedInitialization.Remove(closingBrace, 1);
						// The single '(' at i is replaced by "new " plus element type and one "[]"
						// per level; the search then restarts at i + 1 and reaches the inner "({"
						// pairs.
						combinedInitialization = _g558._g563(combinedInitialization, i, 1, "new " + typeName + genericArguments + _g1575.Copyright_LorriVik_g1636(arrayDepthAfter, "[]") + " ");

					}
				}
				if (addedNew)
				{
					expression = combinedInitialization;
					return true;
				}
			}

			// An empty brace pair becomes a zero-length array, e.g. element int with rank 2 gives
			// "new int[0][]"; other single-level suffixes such as "[,]" are left as they are.
			if (expression == "{}")
			{
				if (arraySuffix == "[]" || arrayRank > 1)
				{
					if (arrayRank > 1)
					{
						expression = "new " + typeName + genericArguments + "[0]" + _g1575.Copyright_LorriVik_g1636(arrayRank - 1, "[]");
					}
					else
					{
						expression = "new " + typeName + genericArguments + "[0]";
					}
					return true;
				}
			}

			// A string source for a char[] target becomes a char literal when it is a
			// three-character quoted literal such as "a" quoted, else a ToCharArray call,
			// parenthesized when _g1208._g1284 says so.
			if (isCharArray && _g1442._g1487(expression))
			{
				if (_g1575._g1598(expression) && expression.Length == 3)
				{
					expression = "'" + expression[1] + "'";
				}
				else if (_g1208._g1284(expression))
				{
					expression = "(" + expression + ").ToCharArray()";
				}
				else
				{
					expression = expression + ".ToCharArray()";
				}
				return true;
			}
			return false;
		}

		if (isDouble)
		{
			if (TryConvertToDouble(ref expression, IsNullable))
			{
				return true;
			}
		}
		else if (isFloat)
		{
			if (TryConvertToFloat(ref expression, IsNullable))
			{
				return true;
			}
		}
		else if (isString)
		{
			if (TryConvertToString(ref expression, false))
			{
				return true;
			}
		}
		else if (isChar)
		{
			// A char target is skipped only when the text both starts with a quote and '[' and
			// ends with ']' and a quote.
			if (_g558._g565(expression, "\"[") == false || _g558._g567(expression, "]\"") == false)
			{
				if (TryConvertToChar(ref expression, IsNullable))
				{
					return true;
				}
			}
		}
		else if (isIntegral)
		{
			if (TryConvertToIntegral(ref expression, typeName, Category, isComparison, false, IsNullable))
			{
				return true;
			}
		}
		else if (isEnum)
		{
			if (TryConvertToEnum(ref expression, typeName, isComparison, IsNullable))
			{
				return true;
			}
		}
		else if (isDate)
		{
			if (TryConvertToDate(ref expression, IsNullable))
			{
				return true;
			}
		}
		else if (isDecimal)
		{
			if (TryConvertToDecimal(ref expression, IsNullable))
			{
				return true;
			}
		}
		else if (isIntPtr)
		{
			if (TryConvertToIntPtr(ref expression, IsNullable))
			{
				return true;
			}
		}
		else if (isUIntPtr)
		{
			if (TryConvertToUIntPtr(ref expression, IsNullable))
			{
				return true;
			}
		}
		else if (isBoolean)
		{
			if (TryConvertToBoolean(ref expression))
			{
				return true;
			}

			if (!IsNullable && (isComparison || !_g3264.Copyright_LorriVik_g3271))
			{
				if (TryAddNullableBooleanComparison(ref expression))
				{
					return true;
				}
			}
		}
		else
		{
			// With this option set, targets without a scalar kind are never converted.
			if (Options.Copyright_LorriVik_g2561._g2619)
			{
				return false;
			}

			// Only a plain Object source assigned to a type that is not object, object[] or var is
			// handed to CastConversions.
			if (!isObject && !isObjectArray && !isComparison && typeName != "var" && _g1442._g144(expression, out string sourceType, out string sourceGenerics, out string sourceArray, false, false) && _g1442._g1505(sourceType) == _g335.Object && sourceArray.Length == 0)
			{
				string couldAssign = CastConversions.ConvertExpressionToType(expression, typeName + genericArguments + arraySuffix, Category, out bool addedCast);
				if (addedCast)
				{
					expression = couldAssign;
					return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Turns "(params) =&gt; call" into a delegate cast whose type comes from the invoked method's
	/// signature. Example: "() =&gt; DoIt()" for a method with no return value becomes
	/// "(System.Action)(() =&gt; DoIt())".
	/// </summary>
	private static bool TryCoerceLambdaToDelegate(ref string expression)
	{
		if (_g1575.Copyright_LorriVik_g1591(expression, 0, '(', true))
		{
			int openingParenthesis = expression.IndexOf('(');
			int closingParenthesis = _g290._g295(expression, openingParenthesis);
			if (closingParenthesis > -1)
			{
				// The "=>" must follow the parameter list's closing parenthesis, otherwise the
				// parenthesis belongs to something else and nothing changes.
				if (closingParenthesis + 1 < expression.Length && _g1575.Copyright_LorriVik_g1591(expression, closingParenthesis + 1, "=>", true, true))
				{
					int lambdaStart = _g558._g569(expression, "=>", closingParenthesis + 1);
					string body = _g1208._g1273(expression, lambdaStart + 1, ElvaLin_g1206.None).Trim();
					if (body.Length > 0)
					{
						// Without a resolved method, nothing is known about the delegate's shape,
						// so the expression is left unchanged.
						InvokedMethod invokedMethod = _g2820._g2018.FindInvokedMethod(body);
						if (invokedMethod != null)
						{
							string coercedLambdaType = "(" + (invokedMethod.Signature.HasReturnValue ? "System.Func" : "System.Action");
							string lambdaParameters = _g290.ElvaLin_g291(expression, openingParenthesis, closingParenthesis);
							bool addedType = false;
							if (lambdaParameters.Length > 0)
							{
								int lastIndex = body.Length - 1;
								// The argument list at the end of the body is compared with the
								// method's parameter count before the lambda's own parameters are
								// inspected.
								int argsStart = _g290.Copyright_LorriVik_g296(body, body.Length - 1);
								string trail = _g290.ElvaLin_g291(body, argsStart, lastIndex);
								if (trail.Length == 0 && invokedMethod.Signature.ParameterCount == 0 || _g1575.Copyright_LorriVik_g1611(trail, ',', false).Count == invokedMethod.Signature.ParameterCount)
								{
									List<string> parameters = _g1575.Copyright_LorriVik_g1611(lambdaParameters, ',', false);
									for (int i = 0; i < parameters.Count; i++)
									{
										// A parameter with no space in it has no type written
										// before its name; addedType then keeps the parameter list
										// out of the generic arguments.
										if (parameters[i].Trim().IndexOf(' ') == -1)
										{
											addedType = true;
											break;
										}
									}
								}
							}
							// A method with no return value and either no parameters or untyped
							// parameters gets the plain "(System.Action)" cast.
							if (! invokedMethod.Signature.HasReturnValue && (lambdaParameters.Length == 0 || addedType))
							{
								coercedLambdaType += ")";
							}
							else
							{
								coercedLambdaType += "<";
								if (lambdaParameters.Length > 0 && ! addedType)
								{
									List<string> parameters = _g1575.Copyright_LorriVik_g1611(lambdaParameters, ',', false);
									for (int i = 0; i < parameters.Count; i++)
									{
										if (i > 0)
										{
											coercedLambdaType += ", ";
										}
										// Each typed parameter is passed through _g1208._g1273
										// before being appended as a type argument, separated by
										// ", ".
										string typeCoercedParameter = _g1208._g1273(parameters[i].Trim(), -1, ElvaLin_g1206.None);
										coercedLambdaType += typeCoercedParameter;
									}
								}
								// The return type (name, generics and array suffix) is appended
								// last, giving for example "System.Func<int, string>".
								if (invokedMethod.Signature.HasReturnValue)
								{
									if (invokedMethod.Signature.ParameterCount > 0)
									{
										coercedLambdaType += ", ";
									}
									coercedLambdaType += invokedMethod.ReturnType.TypeName + invokedMethod.ReturnType.GenericArguments + invokedMethod.ReturnType.ArraySuffix;
								}
								coercedLambdaType += ">)";
							}

							// The closing ')' is inserted first because it lies after
							// openingParenthesis; then '(' and the type are inserted at the same
							// index, type last, so it lands in front of the '('.
							int closingLambdaParenthesis = _g558._g569(expression, body, lambdaStart + 1) + body.Length;
							expression = expression.Insert(closingLambdaParenthesis, ")");
							expression = expression.Insert(openingParenthesis, "(");
							expression = expression.Insert(openingParenthesis, coercedLambdaType);
							return true;
						}
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Order matters: the _g1687._g1770 default and numeric literal suffix apply regardless of the
	/// global flags checked afterwards.
	/// </summary>
	private static bool TryConvertToDecimal(ref string expression, bool isNullable)
	{
		if (!isNullable && expression.Trim() == _g1687._g1770)
		{
			expression = DefaultValues.Get(_g335.Decimal);
			return true;
		}

		// A literal that _g962._g964 accepts gets a "D" suffix, e.g. "1.5" becomes "1.5D".
		if (_g962._g964(expression.Trim()))
		{
			expression = expression.Trim() + "D";
			return true;
		}

		if (_g3264.Copyright_LorriVik_g3271)
		{
			return false;
		}

		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return false;
		}

		// The category of the expression, not of a declared type, selects the rewrite.
		_g335 category = _g1442._g1513(expression);
		if (category == _g335.String)
		{
			// A quoted literal whose content _g962._g967 accepts loses its quotes, e.g. quoted 12
			// becomes 12; any other quoted literal is left unconverted.
			if (_g1575._g1598(expression))
			{
				if (expression.Length > 2 && _g962._g967(expression.Substring(1, expression.Length - 2)))
				{
					expression = expression.Substring(1, expression.Length - 2);
					return true;
				}
				return false;
			}
			// "x.ToString()" and a string conversion call around a Decimal value are unwrapped to
			// the Decimal value itself instead of converted back.
			if (_g558._g567(expression, ".ToString()"))
			{
				string innerExpression = expression.Substring(0, expression.Length - ".ToString()".Length);
				if (_g1442._g1513(innerExpression) == _g335.Decimal)
				{
					expression = innerExpression;
					return true;
				}
			}
			else if (_g558._g565(expression, CastConversions.GetConversionMethod(_g335.String) + "("))
			{
				int firstParenthesis = expression.IndexOf('(');
				int lastParenthesis = _g290._g295(expression, firstParenthesis);
				if (lastParenthesis == expression.Length - 1)
				{
					string innerExpression = _g290.ElvaLin_g291(expression, firstParenthesis, lastParenthesis);
					if (_g1442._g1513(innerExpression) == _g335.Decimal)
					{
						expression = innerExpression;
						return true;
					}
				}
			}
			// Any other string source is wrapped in System.Convert.ToDecimal, trimmed.
			expression = "System.Convert.ToDecimal(" + expression.Trim() + ")";
			return true;
		}

		if (category == _g335.Object || category == _g335.Double || category == _g335.Float)
		{
			// When the text after a leading '-' is one operand, the minus stays outside: "-x"
			// becomes "-System.Convert.ToDecimal(x)".
			if (expression.StartsWith('-') && _g1208._g1273(expression, 0, ElvaLin_g1206.None) == expression.Substring(1))
			{
				expression = "-System.Convert.ToDecimal(" + expression.TrimStart('-') + ")";
			}
			else
			{
				expression = "System.Convert.ToDecimal(" + expression + ")";
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// category is the target's category and targetTypeName the text used in casts; suppressCasts
	/// turns off the integral-to-integral section at the end.
	/// </summary>
	public static bool TryConvertToIntegral(ref string expression, string targetTypeName, _g335 category, bool isComparison, bool suppressCasts, bool isNullable)
	{
		// Unlike the other helpers, the replacement comes from the Int default for every integral
		// target.
		if (!isNullable && expression.Trim() == _g1687._g1770)
		{
			expression = DefaultValues.Get(_g335.Int);
			return true;
		}

		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return false;
		}

		_g335 sourceCategory = _g1442._g1513(expression);

		// An uncategorized expression accepted by _g1989._g134 is cast directly, parenthesized
		// when _g1208._g1284 says so.
		if (sourceCategory == _g335.None && _g1989._g134(expression))
		{
			if (_g1208._g1284(expression))
			{
				expression = "(" + targetTypeName + ")(" + expression + ")";
			}
			else
			{
				expression = "(" + targetTypeName + ")" + expression;
			}
			return true;
		}

		if (_g3264.Copyright_LorriVik_g3271)
		{
			return false;
		}

		// Boolean sources map true to -1 and false to 0. For a short target and a source needing
		// parentheses, "a && b" becomes "(short)((a && b) ? -1 : 0)".
		if (sourceCategory == _g335.Boolean)
		{
			if (expression == "true")
			{
				expression = "-1";
			}
			else if (expression == "false")
			{
				expression = "0";
			}
			else
			{
				if (_g1208._g1284(expression))
				{
					expression = "(" + expression + ") ? -1 : 0";
				}
				else
				{
					expression = expression + " ? -1 : 0";
				}
				// Int and Long targets need no cast; in a comparison the conditional is
				// parenthesized so it stays one operand.
				if (category != _g335.Int && category != _g335.Long)
				{
					expression = "(" + targetTypeName + ")(" + expression + ")";
				}
				else if (isComparison)
				{
					expression = "(" + expression + ")";
				}
			}
			return true;
		}

		// Object sources use the category's conversion method, keeping a leading minus outside the
		// call as in the decimal helper.
		if (sourceCategory == _g335.Object)
		{
			string convertFromObject = CastConversions.GetConversionMethod(category);
			if (convertFromObject.Length > 0)
			{
				if (expression.StartsWith('-') && _g1208._g1273(expression, 0, ElvaLin_g1206.None) == expression.Substring(1))
				{
					expression = "-" + convertFromObject + "(" + expression.TrimStart('-') + ")";
				}
				else
				{
					expression = convertFromObject + "(" + expression + ")";
				}
			}
			return true;
		}

		if (sourceCategory == _g335.String)
		{
			// Quoted numeric literals are unquoted, and ToString or string-conversion round trips
			// on integral values are unwrapped, as in the decimal helper.
			if (_g1575._g1598(expression))
			{
				if (expression.Length > 2 && _g962._g967(expression.Substring(1, expression.Length - 2)))
				{
					expression = expression.Substring(1, expression.Length - 2);
					return true;
				}
				return false;
			}
			if (_g558._g567(expression, ".ToString()"))
			{
				string innerExpression = expression.Substring(0, expression.Length - ".ToString()".Length);
				if (_g1442._g1490(innerExpression))
				{
					expression = innerExpression;
					return true;
				}
			}
			else if (_g558._g565(expression, CastConversions.GetConversionMethod(_g335.String) + "("))
			{
				int openingParenthesis = expression.IndexOf('(');
				int closingParenthesis = _g290._g295(expression, openingParenthesis);
				if (closingParenthesis == expression.Length - 1)
				{
					string innerExpression = _g290.ElvaLin_g291(expression, openingParenthesis, closingParenthesis);
					if (_g1442._g1490(innerExpression))
					{
						expression = innerExpression;
						return true;
					}
				}
			}
			// Other string sources go through the category's conversion method when it has one.
			string convertToBidirectionalType = CastConversions.GetConversionMethod(category);
			if (convertToBidirectionalType.Length > 0)
			{
				expression = convertToBidirectionalType + "(" + expression.Trim() + ")";
			}
			return true;
		}

		// Floating and decimal sources are converted only outside comparisons; in comparisons they
		// are left as they are.
		if (sourceCategory == _g335.Double || sourceCategory == _g335.Float || sourceCategory == _g335.Decimal)
		{
			if (!isComparison)
			{
				string convertFromBidirectionalType = CastConversions.GetConversionMethod(category);
				if (convertFromBidirectionalType.Length > 0)
				{
					expression = convertFromBidirectionalType + "(" + expression + ")";
					return true;
				}
			}
			return false;
		}

		if (sourceCategory == _g335.IntPtr || sourceCategory == _g335.UIntPtr)
		{
			if (_g1208._g1284(expression))
			{
				expression = "(" + targetTypeName + ")(" + expression + ")";
			}
			else
			{
				expression = "(" + targetTypeName + ")" + expression;
			}
			return true;
		}

		// Integral-to-integral handling; it is skipped when suppressCasts is set or the target has
		// no category.
		if (!suppressCasts && _g1442.Copyright_LorriVik_g1496(sourceCategory))
		{
			if (category == _g335.None)
			{
				return false;
			}

			// When neither side is Short, Byte or SByte, an Asc/AscW or Convert.ToXxx call
			// spanning the whole text whose argument is already integral is unwrapped to that
			// argument.
			if (sourceCategory != _g335.Short && sourceCategory != _g335.Byte && sourceCategory != _g335.SByte && category != _g335.Short && category != _g335.Byte && category != _g335.SByte)
			{
				string temp = expression;
				string simplifiedExpression = "";
				if (temp.IndexOf('(') > -1 && (_g558._g565(temp, "Asc(") || _g558._g565(temp, "AscW(")) || temp.IndexOf('.') > -1 && (_g558._g565(temp, "System.Convert.ToUInt16(") || _g558._g565(temp, "System.Convert.ToInt32(") || _g558._g565(temp, "System.Convert.ToUInt32(") || _g558._g565(temp, "System.Convert.ToInt64(") || _g558._g565(temp, "System.Convert.ToUInt64(") || _g558._g565(temp, "Convert.ToUInt16(") || _g558._g565(temp, "Convert.ToInt32(") || _g558._g565(temp, "Convert.ToUInt32(") || _g558._g565(temp, "Convert.ToInt64(") || _g558._g565(temp, "Convert.ToUInt64(")))
				{
					int openingParenthesis = expression.IndexOf('(');
					int closingParenthesis = _g290._g295(expression, openingParenthesis);
					if (closingParenthesis > -1 && closingParenthesis == expression.Length - 1)
					{
						string innerExpression = _g290.ElvaLin_g291(expression, openingParenthesis, closingParenthesis);
						if (_g1442._g1490(innerExpression))
						{
							simplifiedExpression = innerExpression;
						}
					}
				}
				if (simplifiedExpression.Length > 0)
				{
					expression = simplifiedExpression;
					return true;
				}
			}

			_g335 literalType;
			bool negated;
			// Literals are left as written in comparisons, and so are non-negated literals; only a
			// negated literal can reach the cast decision.
			if (_g962._g965(expression, out literalType, out negated))
			{
				if (isComparison)
				{
					return false;
				}

				if (!negated)
				{
					return false;
				}
			}

			bool castRequired = false;
			// In comparisons a cast is needed only when UnsignedLong meets UnsignedInt, Int or
			// Long; e.g. an UnsignedLong target with an Int source is cast.
			if (isComparison)
			{
				if (category == _g335.UnsignedLong)
				{
					if (sourceCategory == _g335.UnsignedInt || sourceCategory == _g335.Int || sourceCategory == _g335.Long)
					{
						castRequired = true;
					}
				}
				else if (sourceCategory == _g335.UnsignedLong && (category == _g335.UnsignedInt || category == _g335.Int || category == _g335.Long))
				{
					castRequired = true;
				}
			}
			else
			{
				castRequired = ! _g1442.Copyright_LorriVik_g1536(sourceCategory, category);
			}

			if (castRequired)
			{
				if (_g1208._g1284(expression))
				{
					expression = "(" + targetTypeName + ")(" + expression + ")";
				}
				else
				{
					expression = "(" + targetTypeName + ")" + expression;
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Recursive: logical operands and negations are converted piece by piece. The original text is
	/// kept in temp and restored whenever no rewrite results.
	/// </summary>
	private static bool TryConvertToBoolean(ref string expression)
	{
		if (_g3264.Copyright_LorriVik_g3271)
		{
			return false;
		}
		// "0" is tested before the general literal check so that it gives false, while other
		// literals accepted by _g962._g965 give true.
		if (expression.Trim() == "0")
		{
			expression = "false";
			return true;
		}
		if (_g962._g965(expression))
		{
			expression = "true";
			return true;
		}
		string temp = expression;
		// Only a source whose type _g1442._g144 resolves, and which is not an array, is converted.
		if (_g1442._g144(expression, out string sourceType, out string sourceGenerics, out string sourceArray, false, false) && sourceArray.Length == 0)
		{
			_g335 category = _g1442._g1505(sourceType);
			if (category == _g335.Boolean)
			{
				bool removedOutsideParentheses;
				// Outer parentheses are removed for the split and put back on success, so operator
				// positions are found at the top level.
				if (_g1208._g1282(expression))
				{
					expression = expression.Substring(1, expression.Length - 2);
					removedOutsideParentheses = true;
				}
				else
				{
					removedOutsideParentheses = false;
				}

				bool addedCast = false;
				int index = - 1;
				while (true)
				{
					string bound;
					// Operators inside nested parentheses, where _g290.ElvaLin_g306 is non-zero,
					// are skipped and the search goes on; only the first top-level && or || splits
					// the text, and the right part's recursion handles the rest.
					if ((index = _g558.IndexOfAny(expression, index + 1, LogicalOperators, out bound)) > 0)
					{
						if (_g290.ElvaLin_g306(expression, index) != 0)
						{
							continue;
						}

						string left = expression.Substring(0, index).TrimEnd();
						if (TryConvertToBoolean(ref left))
						{
							addedCast = true;
						}

						// Both operators are two characters, so the right part starts at index +
						// 2. E.g. "done || count", with count integral, becomes "done || count !=
						// 0".
						string right = expression.Substring(index + 2).TrimStart();
						if (TryConvertToBoolean(ref right))
						{
							addedCast = true;
						}

						if (addedCast)
						{
							expression = left + " " + bound + " " + right;
						}
					}
					break;
				}
				if (addedCast)
				{
					if (removedOutsideParentheses)
					{
						expression = "(" + expression + ")";
					}
					return true;
				}

				// A leading '!' is converted through its operand; a result ending in "!= 0" is
				// flipped instead of negated, so "!count" gives "count != 0" and then "count ==
				// 0".
				if (_g1575.Copyright_LorriVik_g1591(expression, 0, '!', true))
				{
					int exclamationMark = expression.IndexOf('!');
					string right = expression.Substring(exclamationMark + 1).TrimStart();
					if (TryConvertToBoolean(ref right))
					{
						if (_g558._g567(right, "!= 0"))
						{
							int x = right.LastIndexOf('!');
							expression = right.Substring(0, x) + "== 0";
						}
						else
						{
							expression = "!" + right;
						}
						if (removedOutsideParentheses)
						{
							expression = "(" + expression + ")";
						}
						return true;
					}
				}
			}
			else
			{
				// Object and string sources are wrapped in System.Convert.ToBoolean.
				if (category == _g335.Object || category == _g335.String)
				{
					expression = "System.Convert.ToBoolean(" + expression + ")";
					return true;
				}

				// Numeric sources and generic types accepted by _g1442._g1554 compare with zero;
				// enum sources are cast to int first, giving "(int)x != 0".
				if (_g1442._g1500(category))
				{
					if (_g1208._g1284(expression))
					{
						expression = "(" + expression + ") != 0";
					}
					else
					{
						expression = expression + " != 0";
					}
					return true;
				}

				if (category == _g335.None)
				{
					if (sourceGenerics.Length > 0)
					{
						if (_g1442._g1554(sourceType, sourceGenerics))
						{
							if (_g1208._g1284(expression))
							{
								expression = "(" + expression + ") != 0";
							}
							else
							{
								expression = expression + " != 0";
							}
							return true;
						}

						expression = temp;
						return false;
					}

					if (Copyright_LorriVik_g741._g135(sourceType))
					{
						if (_g1208._g1284(expression))
						{
							expression = "(int)(" + expression + ") != 0";
						}
						else
						{
							expression = "(int)" + expression + " != 0";
						}
						return true;
					}
				}
			}
		}
		expression = temp;
		return false;
	}
	/// <summary>
	/// The operators on which TryConvertToBoolean splits; both are two characters long, which the
	/// split relies on.
	/// </summary>
	private static readonly IReadOnlyList<string> LogicalOperators = [ "&&", "||" ];

	/// <summary>
	/// A non-nullable enum target turns _g1687._g1770 into "0". Integral values other than "0" are
	/// cast to the enum, but in comparisons only literals accepted by _g962._g967 are.
	/// </summary>
	public static bool TryConvertToEnum(ref string expression, string targetTypeName, bool isComparison, bool isNullable)
	{
		if (!isNullable && expression.Trim() == _g1687._g1770)
		{
			expression = "0";
			return true;
		}
		if (_g3264.Copyright_LorriVik_g3271)
		{
			return false;
		}
		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return false;
		}

		if (_g1442._g1490(expression))
		{
			if (expression.Trim() == "0")
			{
				return false;
			}
			if (isComparison == false || _g962._g967(expression))
			{
				if (_g1208._g1284(expression))
				{
					expression = "(" + targetTypeName + ")(" + expression + ")";
				}
				else if (expression.StartsWith('-'))
				{
					expression = "(" + targetTypeName + ")(" + expression + ")";
				}
				else
				{
					expression = "(" + targetTypeName + ")" + expression;
				}
				return true;
			}
		}

		// String and object sources are cast only when the expression does not already contain the
		// text from _g798._g804 for the target followed by '.'.
		if (!expression.Contains(_g798._g804(targetTypeName, -1) + "."))
		{
			_g335 category2 = _g1442._g1513(expression);

			if (category2 == _g335.String)
			{
				// Strings go through System.Convert.ToInt32 before the enum cast, e.g.
				// "(Color)System.Convert.ToInt32(s)".
				expression = "(" + targetTypeName + ")System.Convert.ToInt32(" + expression + ")";
				return true;
			}

			if (category2 == _g335.Object)
			{
				if (_g1208._g1284(expression))
				{
					expression = "(" + targetTypeName + ")(" + expression + ")";
				}
				else
				{
					expression = "(" + targetTypeName + ")" + expression;
				}
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// convertBoolean chooses whether boolean sources get ToString; TryConvert passes false, so
	/// they stay as they are there. _g1687._g1770 is never converted.
	/// </summary>
	public static bool TryConvertToString(ref string expression, bool convertBoolean)
	{
		if (expression.Trim() == _g1687._g1770)
		{
			return false;
		}

		_g335 category;
		if (_g1442._g144(expression, out string sourceType, out string sourceGenerics, out string sourceArray, false, false))
		{
			category = _g1442._g1505(sourceType);
		}
		else
		{
			category = _g335.None;
		}
		// A char array becomes "new string(x)"; this runs before the option check, so it applies
		// even when the option blocks the rest.
		if (category == _g335.Char && sourceArray.Length > 0)
		{
			expression = "new string(" + expression + ")";
			return true;
		}

		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return false;
		}

		if (category == _g335.Object)
		{
			if (_g3264.Copyright_LorriVik_g3271)
			{
				return false;
			}

			expression = "System.Convert.ToString(" + expression + ")";
			return true;
		}

		if (category == _g335.Boolean)
		{
			if (_g3264.Copyright_LorriVik_g3271)
			{
				return false;
			}

			if (convertBoolean)
			{
				if (_g1208._g1284(expression))
				{
					expression = "(" + expression + ").ToString()";
				}
				else
				{
					expression = expression + ".ToString()";
				}
				return true;
			}
			return false;
		}

		if (_g1442._g1500(category))
		{
			if (_g3264.Copyright_LorriVik_g3271)
			{
				return false;
			}

			// A numeric literal accepted by _g962._g967 is quoted, e.g. 5 becomes quoted 5; other
			// numeric values get ToString.
			if (_g962._g967(expression))
			{
				expression = @"""" + expression + @"""";
			}
			else if (_g1208._g1284(expression))
			{
				expression = "(" + expression + ").ToString()";
			}
			else
			{
				expression = expression + ".ToString()";
			}
			return true;
		}

		if (category == _g335.Date)
		{
			if (_g3264.Copyright_LorriVik_g3271)
			{
				return false;
			}

			if (_g1208._g1284(expression))
			{
				expression = "(" + expression + ").ToString()";
			}
			else
			{
				expression = expression + ".ToString()";
			}
			return true;
		}

		// Enum sources are shown through their int value: "e" becomes "((int)e).ToString()".
		if (category == _g335.None && sourceType.Length > 0 && Copyright_LorriVik_g741._g135(sourceType))
		{
			if (_g3264.Copyright_LorriVik_g3271)
			{
				return false;
			}

			if (_g1208._g1284(expression))
			{
				expression = "((int)(" + expression + ")).ToString()";
			}
			else
			{
				expression = "((int)" + expression + ").ToString()";
			}
			return true;
		}

		// Remaining sources are split on top-level '+' and each part is checked by category;
		// callRemains stays true only while no part is Object, Char or String.
		bool callRemains = true;
		bool hasNumericType = false;
		bool hasNumericSum = false;
		bool addedStringCall = false;
		bool hasCharType = false;
		string combinedExpression = "";
		List<string> parts = _g1575.Copyright_LorriVik_g1611(expression, '+', false);
		for (int i = 0; i < parts.Count; i++)
		{
			if (i > 0)
			{
				combinedExpression += " + ";
			}
			string part = parts[i].Trim();

			_g335 partCategory = _g1442._g1513(part);

			if (partCategory == _g335.Object)
			{
				callRemains = false;
				// Object parts are converted by a fresh string-target instance, first operand-wise
				// and then with TryConvertToString, so "s + obj" becomes "s +
				// System.Convert.ToString(obj)".
				_g2523 logic = new _g2523("string", "", "");
				if (logic.TryConvertOperands(ref part) == false)
				{
					TryConvertToString(ref part, false);
				}
				combinedExpression += part;
			}
			else if (partCategory == _g335.Char)
			{
				hasCharType = true;
				callRemains = false;
				// A char part after a string part, or a string part after a char part, stops the
				// whole conversion: mixed char and string sums are left as they are.
				if (addedStringCall)
				{
					return false;
				}

				if (_g1575._g1594(part))
				{
					// Char literal parts lose their trailing c or C suffix and are kept as string
					// literals.
					combinedExpression += part.TrimEnd('c', 'C');
				}
				else if (_g1208._g1284(part))
				{
					combinedExpression += "(" + part + ").ToString()";
				}
				else
				{
					combinedExpression += part + ".ToString()";
				}
			}
			else if (partCategory == _g335.String)
			{
				if (hasCharType)
				{
					return false;
				}

				// A numeric sum before a string, or a second numeric after a string, also stops
				// the conversion; hasNumericType is reset after each string part.
				if (hasNumericSum)
				{
					return false;
				}

				addedStringCall = true;
				hasNumericType = false;
				callRemains = false;
				combinedExpression += part;
			}
			else if (_g1442._g1500(partCategory))
			{
				// Any part that is not Object, Char, String or numeric stops the conversion.
				if (hasNumericType)
				{
					if (addedStringCall)
					{
						return false;
					}

					hasNumericSum = true;
				}
				else
				{
					hasNumericType = true;
				}
				combinedExpression += part;
			}
			else
			{
				return false;
			}
		}
		if (callRemains)
		{
			if (_g3264.Copyright_LorriVik_g3271)
			{
				return false;
			}

			// All-numeric input is converted as a whole: one part gets ToString, several parts
			// such as "a + b" become "System.Convert.ToString(a + b)".
			if (parts.Count == 1)
			{
				if (_g1208._g1284(expression))
				{
					expression = "(" + expression + ").ToString()";
				}
				else
				{
					expression = expression + ".ToString()";
				}
			}
			else
			{
				expression = "System.Convert.ToString(" + expression + ")";
			}
			return true;
		}

		// Returns true only when some part actually changed the joined text.
		if (expression != combinedExpression)
		{
			expression = combinedExpression;
			return true;
		}

		return false;
	}

	private static bool TryConvertToFloat(ref string expression, bool isNullable)
	{
		string trimmedExpression = expression.Trim();

		if (isNullable == false && trimmedExpression == _g1687._g1770)
		{
			expression = DefaultValues.Get(_g335.Float);
			return true;
		}

		// Literals accepted by _g962._g965 are left alone; other literals accepted by _g962._g964
		// get "F", e.g. "1.5" becomes "1.5F".
		if (_g962._g965(trimmedExpression))
		{
			return false;
		}
		if (_g962._g964(trimmedExpression))
		{
			expression = trimmedExpression + "F";
			return true;
		}

		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return false;
		}

		_g335 category = _g1442._g1513(trimmedExpression);
		// Double and Decimal values are narrowed with a "(float)" cast, before the _g3264 flag
		// check, so this applies either way.
		if (category == _g335.Double || category == _g335.Decimal)
		{
			if (_g1208._g1284(expression))
			{
				expression = "(float)(" + expression + ")";
			}
			else
			{
				expression = "(float)" + expression;
			}
			return true;
		}

		if (_g3264.Copyright_LorriVik_g3271)
		{
			return false;
		}

		// Object and string sources follow the same pattern as the decimal helper, through
		// System.Convert.ToSingle.
		if (category == _g335.Object)
		{
			if (expression.StartsWith('-') && _g1208._g1273(expression, 0, ElvaLin_g1206.None) == expression.Substring(1))
			{
				expression = "-System.Convert.ToSingle(" + expression.TrimStart('-') + ")";
			}
			else
			{
				expression = "System.Convert.ToSingle(" + trimmedExpression + ")";
			}
			return true;
		}

		if (category == _g335.String)
		{
			if (_g1575._g1598(expression))
			{
				if (expression.Length > 2 && _g962._g967(expression.Substring(1, expression.Length - 2)))
				{
					expression = expression.Substring(1, expression.Length - 2);
					return true;
				}
				return false;
			}
			if (_g558._g567(expression, ".ToString()"))
			{
				string expression2 = expression.Substring(0, expression.Length - ".ToString()".Length);
				if (_g1442._g1513(expression2) == _g335.Float)
				{
					expression = expression2;
					return true;
				}
			}
			else if (_g558._g565(expression, CastConversions.GetConversionMethod(_g335.String) + "("))
			{
				int firstParenthesis = expression.IndexOf('(');
				int lastParenthesis = _g290._g295(expression, firstParenthesis);
				if (lastParenthesis == expression.Length - 1)
				{
					string expression2 = _g290.ElvaLin_g291(expression, firstParenthesis, lastParenthesis);
					if (_g1442._g1513(expression2) == _g335.Float)
					{
						expression = expression2;
						return true;
					}
				}
			}
			expression = "System.Convert.ToSingle(" + trimmedExpression + ")";
			return true;
		}
		return false;
	}

	private static bool TryConvertToDouble(ref string expression, bool isNullable)
	{
		string trimmedExpression = expression.Trim();

		if (isNullable == false && trimmedExpression == _g1687._g1770)
		{
			expression = DefaultValues.Get(_g335.Double);
			return true;
		}

		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return false;
		}

		_g335 category = _g1442._g1513(trimmedExpression);
		if (category == _g335.Decimal)
		{
			expression = "System.Convert.ToDouble(" + trimmedExpression + ")";
			return true;
		}

		if (_g3264.Copyright_LorriVik_g3271)
		{
			return false;
		}

		if (category == _g335.Object)
		{
			if (expression.StartsWith('-') && _g1208._g1273(expression, 0, ElvaLin_g1206.None) == expression.Substring(1))
			{
				expression = "-System.Convert.ToDouble(" + expression.TrimStart('-') + ")";
			}
			else
			{
				expression = "System.Convert.ToDouble(" + trimmedExpression + ")";
			}
			return true;
		}

		if (category == _g335.String)
		{
			if (_g1575._g1598(expression))
			{
				if (expression.Length > 2 && _g962._g967(expression.Substring(1, expression.Length - 2)))
				{
					expression = expression.Substring(1, expression.Length - 2);
					return true;
				}
				return false;
			}
			if (_g558._g567(expression, ".ToString()"))
			{
				string expression2 = expression.Substring(0, expression.Length - ".ToString()".Length);
				if (_g1442._g1513(expression2) == _g335.Double)
				{
					expression = expression2;
					return true;
				}
			}
			else if (_g558._g565(expression, CastConversions.GetConversionMethod(_g335.String) + "("))
			{
				int firstParenthesis = expression.IndexOf('(');
				int lastParenthesis = _g290._g295(expression, firstParenthesis);
				if (lastParenthesis == expression.Length - 1)
				{
					string expression2 = _g290.ElvaLin_g291(expression, firstParenthesis, lastParenthesis);
					if (_g1442._g1513(expression2) == _g335.Double)
					{
						expression = expression2;
						return true;
					}
				}
			}
			expression = "System.Convert.ToDouble(" + trimmedExpression + ")";
			return true;
		}
		return false;
	}

	/// <summary>
	/// Turns char-like text into a char value; only the _g1687._g1770 default, literals and string
	/// sources are handled.
	/// </summary>
	private static bool TryConvertToChar(ref string expression, bool isNullable)
	{
		if ((isNullable == false) && (expression.Trim() == _g1687._g1770))
		{
			expression = DefaultValues.Get(_g335.Char);
			return true;
		}
		// A literal accepted by _g1575._g1594 that lacks a trailing c or C gets one appended.
		if (_g1575._g1594(expression) && _g1575._g1592(expression, expression.Length - 1, 'c', true) == false && _g1575._g1592(expression, expression.Length - 1, 'C', true) == false)
		{
			expression += "c";
			return true;
		}
		// An empty string literal and both vbNullChar forms become the null-character literal.
		if (expression == @"""""" || expression == "vbNullChar" || expression == "Microsoft.VisualBasic.Constants.vbNullChar")
		{
			expression = "\"\\0\"c";
			return true;
		}
		// Any other string expression yields its first character through [0].
		if (_g1442._g1487(expression) && _g1575._g1594(expression) == false)
		{
			if (_g1208._g1284(expression))
			{
				expression = "(" + expression + ")[0]";
			}
			else
			{
				expression += "[0]";
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only string and object sources are converted, through System.Convert.ToDateTime.
	/// </summary>
	private static bool TryConvertToDate(ref string expression, bool isNullable)
	{
		if (isNullable == false && expression.Trim() == _g1687._g1770)
		{
			expression = DefaultValues.Get(_g335.Date);
			return true;
		}
		if (_g3264.Copyright_LorriVik_g3271)
		{
			return false;
		}
		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return false;
		}
		_g335 category = _g1442._g1513(expression.Trim());
		if (category == _g335.String || category == _g335.Object)
		{
			expression = "System.Convert.ToDateTime(" + expression + ")";
			return true;
		}
		return false;
	}

	/// <summary>
	/// Integral values get an explicit (System.IntPtr) cast, parenthesized when _g1208._g1284 says
	/// so; other sources are left alone.
	/// </summary>
	private static bool TryConvertToIntPtr(ref string expression, bool isNullable)
	{
		if (isNullable == false && expression.Trim() == _g1687._g1770)
		{
			expression = DefaultValues.Get(_g335.IntPtr);
			return true;
		}
		if (_g3264.Copyright_LorriVik_g3271)
		{
			return false;
		}
		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return false;
		}
		if (_g1442._g1490(expression))
		{
			if (_g1208._g1284(expression))
			{
				expression = "(System.IntPtr)(" + expression + ")";
			}
			else
			{
				expression = "(System.IntPtr)" + expression;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same as the IntPtr helper, with a (System.UIntPtr) cast.
	/// </summary>
	private static bool TryConvertToUIntPtr(ref string expression, bool isNullable)
	{
		if (isNullable == false && expression.Trim() == _g1687._g1770)
		{
			expression = DefaultValues.Get(_g335.UIntPtr);
			return true;
		}
		if (_g3264.Copyright_LorriVik_g3271)
		{
			return false;
		}
		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return false;
		}
		if (_g1442._g1490(expression))
		{
			if (_g1208._g1284(expression))
			{
				expression = "(System.UIntPtr)(" + expression + ")";
			}
			else
			{
				expression = "(System.UIntPtr)" + expression;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gives a nullable boolean operand an explicit comparison so it reads as a plain boolean.
	/// Leading '!' and spaces are ignored when recognizing the operand.
	/// </summary>
	private static bool TryAddNullableBooleanComparison(ref string expression)
	{
		if (_g558._g565(expression.TrimStart('!', ' '), "DorbevoTempNullPropagationOperator("))
		{
			int openParen = expression.IndexOf('(');
			int closeParen = _g290._g295(expression, openParen);
			if (closeParen > -1)
			{
				// A DorbevoTempNullPropagationOperator call gets " == true" after its closing
				// parenthesis, unless a comparison operator (=, !, <, >) already follows it.
				if (closeParen + 1 == expression.Length)
				{
					expression += " == true";
					return true;
				}

				string trailing = expression.Substring(closeParen + 1).TrimStart();
				if (trailing.StartsWith('=') == false && trailing.StartsWith('!') == false && trailing.StartsWith('<') == false && trailing.StartsWith('>') == false)
				{
					expression = expression.Insert(closeParen + 1, " == true");
					return true;
				}
			}
		}
		else if (_g1442._g144(expression.TrimStart('!', ' '), out string sourceType, out string sourceGenerics, out string sourceArray, false, false))
		{
			// A nullable type whose first generic argument is Boolean: "x" becomes "x == true" and
			// "!x" becomes "x == false".
			if (sourceGenerics.Length > 0 && sourceArray.Length == 0 && _g1442.ElvaLin_g1551(sourceType))
			{
				string correctedTypeName = _g780.ElvaLin_g786(sourceGenerics, 0);
				if (_g1442._g1505(correctedTypeName) == _g335.Boolean)
				{
					if (expression.TrimStart(' ').StartsWith('!'))
					{
						expression = expression.TrimStart('!',' ') + " == false";
					}
					else
					{
						expression = expression + " == true";
					}
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Converts the operands of a split pair, or the branches of If/IIf calls, one by one with
	/// TryConvert in assignment mode.
	/// </summary>
	private bool TryConvertOperands(ref string expression)
	{
		if (_g1208.ElvaLin_g1246(expression, out int previousCloseParen, out string left, out int nextOpenParen, out string right))
		{
			bool addedCastL = false;
			// Operands equal to _g810._g853 are skipped. The right operand is patched before the
			// left so a length change there cannot move the left operand's position.
			if ((right != _g810._g853))
			{
				int originalLength = right.Length;
				if (TryConvert(ref right, false))
				{
					addedCastL = true;
					expression = _g558._g563(expression, nextOpenParen, originalLength, right);
				}
			}

			bool addedCastR = false;
			if ((left != _g810._g853))
			{
				int originalLength = left.Length;
				if (TryConvert(ref left, false))
				{
					addedCastR = true;
					expression = _g558._g563(expression, previousCloseParen, originalLength, left);
				}
			}

			if (addedCastR || addedCastL)
			{
				return true;
			}
		}
		else if (expression.IndexOf('(') > -1)
		{
			// The full IIf name is matched only when the text is longer than that prefix, so a
			// bare prefix is not taken as a call.
			if (_g558._g565(expression, "If(") == true || _g558._g565(expression, "IIf(") == true || (expression.Length > "Microsoft.VisualBasic.Interaction.IIf(".Length && _g558._g565(expression, "Microsoft.VisualBasic.Interaction.IIf(") == true))
			{
				int openParen = expression.IndexOf('(');
				int closeParen = _g290._g295(expression, openParen);
				if (closeParen > -1 && closeParen == expression.Length - 1)
				{
					string argumentList = _g290.ElvaLin_g291(expression, openParen, closeParen);
					if (argumentList.Length > 0)
					{
						List<string> arguments = _g1575.Copyright_LorriVik_g1611(argumentList, ',', false);
						// The two-argument If form converts both arguments and rebuilds the whole
						// argument list between the parentheses.
						if (arguments.Count == 2 && _g558._g565(expression, "If("))
						{
							left = arguments[0].Trim();
							right = arguments[1].Trim();

							bool addedCastL = false;
							if ((left != _g810._g853))
							{
								if (TryConvert(ref left, false))
								{
									addedCastL = true;
								}
							}

							bool addedCastR = false;
							if ((right != _g810._g853))
							{
								if (TryConvert(ref right, false))
								{
									addedCastR = true;
								}
							}

							if (addedCastL || addedCastR)
							{
								expression = _g558._g563(expression, openParen + 1, closeParen - openParen - 1, left + ", " + right);
								return true;
							}
						}
						else if (arguments.Count == 3)
						{
							string condition = arguments[0].Trim();
							left = arguments[1].Trim();
							right = arguments[2].Trim();
							// For a target without a category, when both branches are distinct
							// plain types with cached entries sharing a BaseTypeName, the first
							// branch is cast to that base: "If(c, a, b)" becomes "If(c, (Base)a,
							// b)".
							if ((Category == _g335.None) && _g558._g565(left, "CType(") == false && _g558._g565(right, "DirectCast(") == false && _g1442._g144(left, out string leftTypeName, out string leftGenerics, out string leftArray, true, false) && leftArray.Length == 0 && leftGenerics.Length == 0)
							{
								_g2919 leftCache = _g2820._g2018._g1137(leftTypeName, _g780._g789(leftGenerics));
								if (leftCache != null)
								{
									if (_g1442._g144(right, out string rightTypeName, out string rightGenerics, out string rightArray, true, false) && rightArray.Length == 0 && rightGenerics.Length == 0 && leftTypeName != rightTypeName)
									{
										_g2919 rightCache = _g2820._g2018._g1137(rightTypeName, _g780._g789(rightGenerics));
										if (rightCache != null)
										{
											if (leftCache.BaseTypeName == rightCache.BaseTypeName)
											{
												expression = _g558._g563(expression, openParen + 1, closeParen - openParen - 1, condition + ", (" + leftCache.BaseTypeName + ")" + left + ", " + right);
												return true;
											}
										}
									}
								}
							}

							bool addedCastL = false;
							if ((left != _g810._g853))
							{
								if (TryConvert(ref left, false))
								{
									addedCastL = true;
								}
							}

							bool addedCastR = false;
							if ((right != _g810._g853))
							{
								if (TryConvert(ref right, false))
								{
									addedCastR = true;
								}
							}

							// For an object target, branches of different non-object categories
							// get their first branch boxed with "(object)", so both branches share
							// a type.
							if (isObject)
							{
								_g335 leftCategory = _g1442._g1513(left);
								_g335 rightCategory = _g1442._g1513(right);
								if (leftCategory != rightCategory)
								{
									if (leftCategory != _g335.Object && rightCategory != _g335.Object)
									{
										if (_g1208._g1284(left))
										{
											left = "(object)(" + left + ")";
										}
										else
										{
											left = "(object)" + left;
										}
										addedCastL = true;
									}
								}
							}

							if (addedCastL || addedCastR)
							{
								expression = _g558._g563(expression, openParen + 1, closeParen - openParen - 1, condition + ", " + left + ", " + right);
								return true;
							}
						}
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// closeParen marks where a left operand ends and openParen where a right operand's search
	/// starts. Both are ref parameters updated after rewrites so the caller can keep scanning.
	/// </summary>
	public void _g2558(ref string expression, ref int closeParen, ref int openParen)
	{
		if (closeParen > 0)
		{
			// A ')' just before closeParen stops the method with nothing converted.
			if (_g1575._g1632(expression, closeParen - 1) == ')')
			{
				return;
			}
		}

		if (openParen < expression.Length)
		{
			// _g1208._g1270 finds the next operator after openParen; its outsideParentheses flag
			// is passed to TryConvert as isComparison.
			string bound = _g1208._g1270(expression, openParen, out bool outsideParentheses);
			if (bound.Length > 0)
			{
				int nextParenthesis = _g558._g569(expression, bound, openParen) + bound.Length;
				string right = _g1208._g1273(expression, nextParenthesis - 1, ElvaLin_g1206.None).Trim();
				// An "= {}" after ']' is left alone.
				if (right == "{}" && bound == "=" && _g1575._g1632(expression, closeParen - 1) == ']')
				{
					return;
				}
				int originalLength = right.Length;
				if (originalLength == 0)
				{
					return;
				}
				// The operand is located again from nextParenthesis because trimming may have
				// moved its start.
				int index = _g558._g569(expression, right, nextParenthesis);
				if (TryConvert(ref right, outsideParentheses))
				{
					expression = _g558._g563(expression, index, originalLength, right);
					if (bound == "==" || bound == "!=")
					{
						// An equality test against a rewritten "default(...)" becomes a call: "x
						// == default(T)" turns into "object.Equals(x, default(T))", and "!=" adds
						// a leading " ! ".
						if (_g558._g565(right, "default("))
						{
							int openParenthesys = expression.IndexOf('(', openParen);
							int closeParenthesys = _g290._g295(expression, openParenthesys);
							if (closeParenthesys > -1)
							{
								string left = expression.Substring(closeParen, openParen - closeParen);
								if (bound == "==")
								{
									expression = _g558._g563(expression, closeParen, 1 + closeParenthesys - closeParen, "object.Equals(" + left + ", " + right + ")");
									// The indices are moved past the inserted call prefix and the
									// left operand, so the caller resumes after the rewritten
									// comparison.
									closeParen = closeParen + ("object.Equals(").Length;
								}
								else if (bound == "!=")
								{
									expression = _g558._g563(expression, closeParen, 1 + closeParenthesys - closeParen, " ! object.Equals(" + left + ", " + right + ")");
									closeParen = closeParen + (" ! object.Equals(").Length;
								}
								openParen = closeParen + left.Length;
							}
						}
					}
				}
				return;
			}
		}

		if (closeParen > 0)
		{
			// A '.' at openParen means member access follows, so the left side is not converted.
			if (openParen < expression.Length && _g1575._g1630(expression, openParen) == '.')
			{
				return;
			}
			string left = _g1208._g1269(expression, closeParen);
			if (left.Length > 0)
			{
				int index = _g558._g574(expression, left, closeParen - 1);
				string setLeft = _g1208._g1272(expression, index, ElvaLin_g1206.None).Trim();
				int originalLength = setLeft.Length;
				if (originalLength == 0)
				{
					return;
				}
				int innerIndex = _g558._g574(expression, setLeft, index);
				// The left operand is always converted in comparison mode; both indices move by
				// the length change, e.g. a rewrite that adds 5 characters moves each by 5.
				if (TryConvert(ref setLeft, true))
				{
					expression = _g558._g563(expression, innerIndex, originalLength, setLeft);
					closeParen = closeParen + (setLeft.Length - originalLength);
					openParen = openParen + (setLeft.Length - originalLength);
				}
			}
		}
	}
}
