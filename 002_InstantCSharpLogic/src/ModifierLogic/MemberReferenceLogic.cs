using System;
using System.Collections.Generic;

internal sealed class MemberReferenceLogic
{
	private readonly string typeName;
	private readonly string arraySuffix;
	private readonly string genericArguments;
	private readonly string defaultValue;
	private readonly bool defaultIsNothing;
	private readonly bool isCharArray;
	private readonly bool isObjectArray;
	private readonly int arrayRank;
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
	public bool IsNullable { get; }
	public PrimitiveTypeCategory Category { get; }
	public MemberReferenceLogic(string declaredTypeName, string declaredGenericArguments, string declaredArraySuffix)
	{
		typeName = declaredTypeName;
		genericArguments = declaredGenericArguments;
		arraySuffix = declaredArraySuffix;
		if (arraySuffix.Length > 0 || genericArguments.Length > 0)
		{
			Category = PrimitiveTypeCategory.None;
		}
		else if (typeName.EndsWith(')'))
		{
			Category = PrimitiveTypeCategory.None;
		}
		else
		{
			Category = TypeAnalysis.GetCategory(typeName);
		}
		if (arraySuffix.Length == 0 && Category == PrimitiveTypeCategory.None && genericArguments.Length > 0)
		{
			IsNullable = TypeAnalysis.IsNullableType(typeName);
		}
		if (IsNullable)
		{
			string capturedIdentifier = GenericArguments.Unwrap(genericArguments);
			Category = TypeAnalysis.GetCategory(capturedIdentifier);
			if (Category != PrimitiveTypeCategory.None)
			{
				typeName = capturedIdentifier;
				genericArguments = "";
			}
		}
		if (arraySuffix.Length > 0)
		{
			switch (TypeAnalysis.GetCategory(typeName))
			{
				case PrimitiveTypeCategory.Char:
				{
					isCharArray = arraySuffix == "[]";
					break;
				}
				case PrimitiveTypeCategory.Object:
				{
					isObjectArray = true;
					break;
				}
			}

			arrayRank = TextUtilities.CountOf(arraySuffix, '[');
		}
		if (IsNullable || arraySuffix.Length > 0)
		{
			defaultValue = Keywords.Nothing;
			defaultIsNothing = true;
		}
		else if (Category == PrimitiveTypeCategory.None)
		{
			TypeParameterLookup typeParameters = new TypeParameterLookup(typeName, genericArguments);
			if (typeParameters.MethodParameterIndex > -1 || typeParameters.ClassParameterIndex > -1)
			{
				defaultValue = "default(" + typeName + ")";
			}
			else
			{
				defaultValue = DefaultValues.Get(typeName, genericArguments, true);
				defaultIsNothing = defaultValue == Keywords.Nothing;
			}
		}
		else
		{
			defaultValue = DefaultValues.Get(Category);
			defaultIsNothing = defaultValue == Keywords.Nothing;
		}

		if (Category == PrimitiveTypeCategory.None)
		{
			if (EnumRegistry.IsEnum(typeName))
			{
				isEnum = true;
			}
			else if (typeName == "System.Delegate")
			{
				isDelegate = true;
			}
		}
		else if (TypeAnalysis.IsIntegral(Category))
		{
			isIntegral = true;
		}
		else
		{
			switch (Category)
			{
				case PrimitiveTypeCategory.Float:
				{
					isFloat = true;
					break;
				}
				case PrimitiveTypeCategory.Double:
				{
					isDouble = true;
					break;
				}
				case PrimitiveTypeCategory.Char:
				{
					isChar = true;
					break;
				}
				case PrimitiveTypeCategory.String:
				{
					isString = true;
					break;
				}
				case PrimitiveTypeCategory.Object:
				{
					isObject = true;
					break;
				}
				case PrimitiveTypeCategory.Boolean:
				{
					isBoolean = true;
					break;
				}
				case PrimitiveTypeCategory.Date:
				{
					isDate = true;
					break;
				}
				case PrimitiveTypeCategory.Decimal:
				{
					isDecimal = true;
					break;
				}
				case PrimitiveTypeCategory.IntPtr:
				{
					isIntPtr = true;
					break;
				}
				case PrimitiveTypeCategory.UIntPtr:
				{
					isUIntPtr = true;
					break;
				}
			}
		}
	}

	public bool TryConvert(ref string expression, bool isComparison)
	{
		if (expression != null && TryConvertOperands(ref expression))
		{
			return true;
		}

		if (!defaultIsNothing && Category != PrimitiveTypeCategory.String && expression.Trim() == Keywords.Nothing)
		{
			expression = defaultValue;
			return true;
		}

		if (isDelegate && ! isComparison && TryCoerceLambdaToDelegate(ref expression))
		{
			return true;
		}

		if (arraySuffix.Length > 0)
		{
			if (!isComparison && !isObjectArray && TypeAnalysis.TryGetExpressionType(expression, out string sourceType, out string sourceGenerics, out string sourceArray, false, false))
			{
				if (sourceType == "System.Array" || sourceType == "Array")
				{
					if (typeName != "System.Array" && typeName != "Array")
					{
						expression = "(" + typeName + genericArguments + arraySuffix + ")" + expression;
						return true;
					}
				}
				if (TypeAnalysis.GetCategory(sourceType) == PrimitiveTypeCategory.Object && sourceArray.Length == 0)
				{
					string couldAssign = Conversions.CastFromObject(expression, typeName + genericArguments + arraySuffix, PrimitiveTypeCategory.None, out bool addedCast);
					if (addedCast)
					{
						expression = couldAssign;
						return true;
					}
				}
			}

			if (arrayRank > 1)
			{
				bool addedNew = false;
				string combinedInitialization = expression;
				int i = -1;
				while ((i = TextUtilities.IndexOfOutsideLiterals(combinedInitialization, "({", i + 1, true)) > -1)
				{
					int closingBrace = Brackets.FindClosing(combinedInitialization, i);
					if (closingBrace > -1)
					{
						addedNew = true;
						int extraParentheses = i + "({".Length;
						int arrayDepthAfter = 1;
						for (; extraParentheses < combinedInitialization.Length - 2 && combinedInitialization.Substring(extraParentheses, "({".Length) == "({"; extraParentheses += "({".Length)
						{
							++arrayDepthAfter;
						}
						combinedInitialization = combinedInitialization.Remove(closingBrace, 1);
						combinedInitialization = StringSearch.ReplaceRange(combinedInitialization, i, 1, "new " + typeName + genericArguments + TextUtilities.Repeat(arrayDepthAfter, "[]") + " ");

					}
				}
				if (addedNew)
				{
					expression = combinedInitialization;
					return true;
				}
			}

			if (expression == "{}")
			{
				if (arraySuffix == "[]" || arrayRank > 1)
				{
					if (arrayRank > 1)
					{
						expression = "new " + typeName + genericArguments + "[0]" + TextUtilities.Repeat(arrayRank - 1, "[]");
					}
					else
					{
						expression = "new " + typeName + genericArguments + "[0]";
					}
					return true;
				}
			}

			if (isCharArray && TypeAnalysis.IsStringExpression(expression))
			{
				if (TextUtilities.IsStringLiteral(expression) && expression.Length == 3)
				{
					expression = "'" + expression[1] + "'";
				}
				else if (Expressions.NeedsParentheses(expression))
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
			if (StringSearch.StartsWithOrdinal(expression, "\"[") == false || StringSearch.EndsWithOrdinal(expression, "]\"") == false)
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

			if (!IsNullable && (isComparison || !ConversionSettings.StrictOff))
			{
				if (TryAddNullableBooleanComparison(ref expression))
				{
					return true;
				}
			}
		}
		else
		{
			if (Options.Current.NoImplicitCasts)
			{
				return false;
			}

			if (!isObject && !isObjectArray && !isComparison && typeName != "var" && TypeAnalysis.TryGetExpressionType(expression, out string sourceType, out string sourceGenerics, out string sourceArray, false, false) && TypeAnalysis.GetCategory(sourceType) == PrimitiveTypeCategory.Object && sourceArray.Length == 0)
			{
				string couldAssign = Conversions.CastFromObject(expression, typeName + genericArguments + arraySuffix, Category, out bool addedCast);
				if (addedCast)
				{
					expression = couldAssign;
					return true;
				}
			}
		}

		return false;
	}
	private static bool TryCoerceLambdaToDelegate(ref string expression)
	{
		if (TextUtilities.IsNextNonWhiteSpace(expression, 0, '(', true))
		{
			int openingParenthesis = expression.IndexOf('(');
			int closingParenthesis = Brackets.FindClosing(expression, openingParenthesis);
			if (closingParenthesis > -1)
			{
				if (closingParenthesis + 1 < expression.Length && TextUtilities.IsNextNonWhiteSpace(expression, closingParenthesis + 1, "=>", true, true))
				{
					int lambdaStart = StringSearch.IndexOfOrdinal(expression, "=>", closingParenthesis + 1);
					string body = Expressions.GetOperandAfter(expression, lambdaStart + 1, OperandOptions.None).Trim();
					if (body.Length > 0)
					{
						InvokedMethod invokedMethod = Project.Current.FindInvokedMethod(body);
						if (invokedMethod != null)
						{
							string coercedLambdaType = "(" + (invokedMethod.Signature.HasReturnValue ? "System.Func" : "System.Action");
							string lambdaParameters = Brackets.Inner(expression, openingParenthesis, closingParenthesis);
							bool addedType = false;
							if (lambdaParameters.Length > 0)
							{
								int lastIndex = body.Length - 1;
								int argsStart = Brackets.FindOpening(body, body.Length - 1);
								string trail = Brackets.Inner(body, argsStart, lastIndex);
								if (trail.Length == 0 && invokedMethod.Signature.ParameterCount == 0 || TextUtilities.SplitOutsideBrackets(trail, ',', false).Count == invokedMethod.Signature.ParameterCount)
								{
									List<string> parameters = TextUtilities.SplitOutsideBrackets(lambdaParameters, ',', false);
									for (int i = 0; i < parameters.Count; i++)
									{
										if (parameters[i].Trim().IndexOf(' ') == -1)
										{
											addedType = true;
											break;
										}
									}
								}
							}
							if (! invokedMethod.Signature.HasReturnValue && (lambdaParameters.Length == 0 || addedType))
							{
								coercedLambdaType += ")";
							}
							else
							{
								coercedLambdaType += "<";
								if (lambdaParameters.Length > 0 && ! addedType)
								{
									List<string> parameters = TextUtilities.SplitOutsideBrackets(lambdaParameters, ',', false);
									for (int i = 0; i < parameters.Count; i++)
									{
										if (i > 0)
										{
											coercedLambdaType += ", ";
										}
										string typeCoercedParameter = Expressions.GetOperandAfter(parameters[i].Trim(), -1, OperandOptions.None);
										coercedLambdaType += typeCoercedParameter;
									}
								}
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

							int closingLambdaParenthesis = StringSearch.IndexOfOrdinal(expression, body, lambdaStart + 1) + body.Length;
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

	private static bool TryConvertToDecimal(ref string expression, bool isNullable)
	{
		if (!isNullable && expression.Trim() == Keywords.Nothing)
		{
			expression = DefaultValues.Get(PrimitiveTypeCategory.Decimal);
			return true;
		}

		if (NumericLiterals.IsUnsuffixed(expression.Trim()))
		{
			expression = expression.Trim() + "D";
			return true;
		}

		if (ConversionSettings.StrictOff)
		{
			return false;
		}

		if (Options.Current.NoImplicitCasts)
		{
			return false;
		}

		PrimitiveTypeCategory category = TypeAnalysis.GetExpressionCategory(expression);
		if (category == PrimitiveTypeCategory.String)
		{
			if (TextUtilities.IsStringLiteral(expression))
			{
				if (expression.Length > 2 && NumericLiterals.IsInteger(expression.Substring(1, expression.Length - 2)))
				{
					expression = expression.Substring(1, expression.Length - 2);
					return true;
				}
				return false;
			}
			if (StringSearch.EndsWithOrdinal(expression, ".ToString()"))
			{
				string innerExpression = expression.Substring(0, expression.Length - ".ToString()".Length);
				if (TypeAnalysis.GetExpressionCategory(innerExpression) == PrimitiveTypeCategory.Decimal)
				{
					expression = innerExpression;
					return true;
				}
			}
			else if (StringSearch.StartsWithOrdinal(expression, Conversions.GetConvertFunction(PrimitiveTypeCategory.String) + "("))
			{
				int firstParenthesis = expression.IndexOf('(');
				int lastParenthesis = Brackets.FindClosing(expression, firstParenthesis);
				if (lastParenthesis == expression.Length - 1)
				{
					string innerExpression = Brackets.Inner(expression, firstParenthesis, lastParenthesis);
					if (TypeAnalysis.GetExpressionCategory(innerExpression) == PrimitiveTypeCategory.Decimal)
					{
						expression = innerExpression;
						return true;
					}
				}
			}
			expression = "System.Convert.ToDecimal(" + expression.Trim() + ")";
			return true;
		}

		if (category == PrimitiveTypeCategory.Object || category == PrimitiveTypeCategory.Double || category == PrimitiveTypeCategory.Float)
		{
			if (expression.StartsWith('-') && Expressions.GetOperandAfter(expression, 0, OperandOptions.None) == expression.Substring(1))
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

	public static bool TryConvertToIntegral(ref string expression, string targetTypeName, PrimitiveTypeCategory category, bool isComparison, bool suppressCasts, bool isNullable)
	{
		if (!isNullable && expression.Trim() == Keywords.Nothing)
		{
			expression = DefaultValues.Get(PrimitiveTypeCategory.Int);
			return true;
		}

		if (Options.Current.NoImplicitCasts)
		{
			return false;
		}

		PrimitiveTypeCategory sourceCategory = TypeAnalysis.GetExpressionCategory(expression);

		if (sourceCategory == PrimitiveTypeCategory.None && EnumExpressions.IsEnumValue(expression))
		{
			if (Expressions.NeedsParentheses(expression))
			{
				expression = "(" + targetTypeName + ")(" + expression + ")";
			}
			else
			{
				expression = "(" + targetTypeName + ")" + expression;
			}
			return true;
		}

		if (ConversionSettings.StrictOff)
		{
			return false;
		}

		if (sourceCategory == PrimitiveTypeCategory.Boolean)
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
				if (Expressions.NeedsParentheses(expression))
				{
					expression = "(" + expression + ") ? -1 : 0";
				}
				else
				{
					expression = expression + " ? -1 : 0";
				}
				if (category != PrimitiveTypeCategory.Int && category != PrimitiveTypeCategory.Long)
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

		if (sourceCategory == PrimitiveTypeCategory.Object)
		{
			string convertFromObject = Conversions.GetConvertFunction(category);
			if (convertFromObject.Length > 0)
			{
				if (expression.StartsWith('-') && Expressions.GetOperandAfter(expression, 0, OperandOptions.None) == expression.Substring(1))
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

		if (sourceCategory == PrimitiveTypeCategory.String)
		{
			if (TextUtilities.IsStringLiteral(expression))
			{
				if (expression.Length > 2 && NumericLiterals.IsInteger(expression.Substring(1, expression.Length - 2)))
				{
					expression = expression.Substring(1, expression.Length - 2);
					return true;
				}
				return false;
			}
			if (StringSearch.EndsWithOrdinal(expression, ".ToString()"))
			{
				string innerExpression = expression.Substring(0, expression.Length - ".ToString()".Length);
				if (TypeAnalysis.IsIntegralExpression(innerExpression))
				{
					expression = innerExpression;
					return true;
				}
			}
			else if (StringSearch.StartsWithOrdinal(expression, Conversions.GetConvertFunction(PrimitiveTypeCategory.String) + "("))
			{
				int openingParenthesis = expression.IndexOf('(');
				int closingParenthesis = Brackets.FindClosing(expression, openingParenthesis);
				if (closingParenthesis == expression.Length - 1)
				{
					string innerExpression = Brackets.Inner(expression, openingParenthesis, closingParenthesis);
					if (TypeAnalysis.IsIntegralExpression(innerExpression))
					{
						expression = innerExpression;
						return true;
					}
				}
			}
			string convertToBidirectionalType = Conversions.GetConvertFunction(category);
			if (convertToBidirectionalType.Length > 0)
			{
				expression = convertToBidirectionalType + "(" + expression.Trim() + ")";
			}
			return true;
		}

		if (sourceCategory == PrimitiveTypeCategory.Double || sourceCategory == PrimitiveTypeCategory.Float || sourceCategory == PrimitiveTypeCategory.Decimal)
		{
			if (!isComparison)
			{
				string convertFromBidirectionalType = Conversions.GetConvertFunction(category);
				if (convertFromBidirectionalType.Length > 0)
				{
					expression = convertFromBidirectionalType + "(" + expression + ")";
					return true;
				}
			}
			return false;
		}

		if (sourceCategory == PrimitiveTypeCategory.IntPtr || sourceCategory == PrimitiveTypeCategory.UIntPtr)
		{
			if (Expressions.NeedsParentheses(expression))
			{
				expression = "(" + targetTypeName + ")(" + expression + ")";
			}
			else
			{
				expression = "(" + targetTypeName + ")" + expression;
			}
			return true;
		}

		if (!suppressCasts && TypeAnalysis.IsIntegral(sourceCategory))
		{
			if (category == PrimitiveTypeCategory.None)
			{
				return false;
			}

			if (sourceCategory != PrimitiveTypeCategory.Short && sourceCategory != PrimitiveTypeCategory.Byte && sourceCategory != PrimitiveTypeCategory.SByte && category != PrimitiveTypeCategory.Short && category != PrimitiveTypeCategory.Byte && category != PrimitiveTypeCategory.SByte)
			{
				string temp = expression;
				string simplifiedExpression = "";
				if (temp.IndexOf('(') > -1 && (StringSearch.StartsWithOrdinal(temp, "Asc(") || StringSearch.StartsWithOrdinal(temp, "AscW(")) || temp.IndexOf('.') > -1 && (StringSearch.StartsWithOrdinal(temp, "System.Convert.ToUInt16(") || StringSearch.StartsWithOrdinal(temp, "System.Convert.ToInt32(") || StringSearch.StartsWithOrdinal(temp, "System.Convert.ToUInt32(") || StringSearch.StartsWithOrdinal(temp, "System.Convert.ToInt64(") || StringSearch.StartsWithOrdinal(temp, "System.Convert.ToUInt64(") || StringSearch.StartsWithOrdinal(temp, "Convert.ToUInt16(") || StringSearch.StartsWithOrdinal(temp, "Convert.ToInt32(") || StringSearch.StartsWithOrdinal(temp, "Convert.ToUInt32(") || StringSearch.StartsWithOrdinal(temp, "Convert.ToInt64(") || StringSearch.StartsWithOrdinal(temp, "Convert.ToUInt64(")))
				{
					int openingParenthesis = expression.IndexOf('(');
					int closingParenthesis = Brackets.FindClosing(expression, openingParenthesis);
					if (closingParenthesis > -1 && closingParenthesis == expression.Length - 1)
					{
						string innerExpression = Brackets.Inner(expression, openingParenthesis, closingParenthesis);
						if (TypeAnalysis.IsIntegerExpression(innerExpression))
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

			PrimitiveTypeCategory literalType;
			bool negated;
			if (NumericLiterals.IsNumber(expression, out literalType, out negated))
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
			if (isComparison)
			{
				if (category == PrimitiveTypeCategory.UnsignedLong)
				{
					if (sourceCategory == PrimitiveTypeCategory.UnsignedInt || sourceCategory == PrimitiveTypeCategory.Int || sourceCategory == PrimitiveTypeCategory.Long)
					{
						castRequired = true;
					}
				}
				else if (sourceCategory == PrimitiveTypeCategory.UnsignedLong && (category == PrimitiveTypeCategory.UnsignedInt || category == PrimitiveTypeCategory.Int || category == PrimitiveTypeCategory.Long))
				{
					castRequired = true;
				}
			}
			else
			{
				castRequired = ! TypeAnalysis.IsImplicitlyConvertible(sourceCategory, category);
			}

			if (castRequired)
			{
				if (Expressions.NeedsParentheses(expression))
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

	private static bool TryConvertToBoolean(ref string expression)
	{
		if (ConversionSettings.StrictOff)
		{
			return false;
		}
		if (expression.Trim() == "0")
		{
			expression = "false";
			return true;
		}
		if (NumericLiterals.IsNumber(expression))
		{
			expression = "true";
			return true;
		}
		string temp = expression;
		if (TypeAnalysis.TryGetExpressionType(expression, out string sourceType, out string sourceGenerics, out string sourceArray, false, false) && sourceArray.Length == 0)
		{
			PrimitiveTypeCategory category = TypeAnalysis.GetCategory(sourceType);
			if (category == PrimitiveTypeCategory.Boolean)
			{
				bool removedOutsideParentheses;
				if (Expressions.IsParenthesized(expression))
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
					if ((index = StringSearch.IndexOfAny(expression, index + 1, LogicalOperators, out bound)) > 0)
					{
						if (Brackets.Depth(expression, index) != 0)
						{
							continue;
						}

						string left = expression.Substring(0, index).TrimEnd();
						if (TryConvertToBoolean(ref left))
						{
							addedCast = true;
						}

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

				if (TextUtilities.IsNextNonWhiteSpace(expression, 0, '!', true))
				{
					int exclamationMark = expression.IndexOf('!');
					string right = expression.Substring(exclamationMark + 1).TrimStart();
					if (TryConvertToBoolean(ref right))
					{
						if (StringSearch.EndsWithOrdinal(right, "!= 0"))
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
				if (category == PrimitiveTypeCategory.Object || category == PrimitiveTypeCategory.String)
				{
					expression = "System.Convert.ToBoolean(" + expression + ")";
					return true;
				}

				if (TypeAnalysis.IsNumeric(category))
				{
					if (Expressions.NeedsParentheses(expression))
					{
						expression = "(" + expression + ") != 0";
					}
					else
					{
						expression = expression + " != 0";
					}
					return true;
				}

				if (category == PrimitiveTypeCategory.None)
				{
					if (sourceGenerics.Length > 0)
					{
						if (TypeAnalysis.IsNullableNumeric(sourceType, sourceGenerics))
						{
							if (Expressions.NeedsParentheses(expression))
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

					if (EnumRegistry.IsEnum(sourceType))
					{
						if (Expressions.NeedsParentheses(expression))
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
	private static readonly IReadOnlyList<string> LogicalOperators = [ "&&", "||" ];

	public static bool TryConvertToEnum(ref string expression, string targetTypeName, bool isComparison, bool isNullable)
	{
		if (!isNullable && expression.Trim() == Keywords.Nothing)
		{
			expression = "0";
			return true;
		}
		if (ConversionSettings.StrictOff)
		{
			return false;
		}
		if (Options.Current.NoImplicitCasts)
		{
			return false;
		}

		if (TypeAnalysis.IsNumericExpression(expression))
		{
			if (expression.Trim() == "0")
			{
				return false;
			}
			if (isComparison == false || NumericLiterals.IsInteger(expression))
			{
				if (Expressions.NeedsParentheses(expression))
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

		if (!expression.Contains(QualifiedNames.GetLastPart(targetTypeName, -1) + "."))
		{
			PrimitiveTypeCategory category2 = TypeAnalysis.GetExpressionCategory(expression);

			if (category2 == PrimitiveTypeCategory.String)
			{
				expression = "(" + targetTypeName + ")System.Convert.ToInt32(" + expression + ")";
				return true;
			}

			if (category2 == PrimitiveTypeCategory.Object)
			{
				if (Expressions.NeedsParentheses(expression))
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

	public static bool TryConvertToString(ref string expression, bool convertBoolean)
	{
		if (expression.Trim() == Keywords.Nothing)
		{
			return false;
		}

		PrimitiveTypeCategory category;
		if (TypeAnalysis.TryGetExpressionType(expression, out string sourceType, out string sourceGenerics, out string sourceArray, false, false))
		{
			category = TypeAnalysis.GetCategory(sourceType);
		}
		else
		{
			category = PrimitiveTypeCategory.None;
		}
		if (category == PrimitiveTypeCategory.Char && sourceArray.Length > 0)
		{
			expression = "new string(" + expression + ")";
			return true;
		}

		if (Options.Current.NoImplicitCasts)
		{
			return false;
		}

		if (category == PrimitiveTypeCategory.Object)
		{
			if (ConversionSettings.StrictOff)
			{
				return false;
			}

			expression = "System.Convert.ToString(" + expression + ")";
			return true;
		}

		if (category == PrimitiveTypeCategory.Boolean)
		{
			if (ConversionSettings.StrictOff)
			{
				return false;
			}

			if (convertBoolean)
			{
				if (Expressions.NeedsParentheses(expression))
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

		if (TypeAnalysis.IsNumeric(category))
		{
			if (ConversionSettings.StrictOff)
			{
				return false;
			}

			if (NumericLiterals.IsInteger(expression))
			{
				expression = @"""" + expression + @"""";
			}
			else if (Expressions.NeedsParentheses(expression))
			{
				expression = "(" + expression + ").ToString()";
			}
			else
			{
				expression = expression + ".ToString()";
			}
			return true;
		}

		if (category == PrimitiveTypeCategory.Date)
		{
			if (ConversionSettings.StrictOff)
			{
				return false;
			}

			if (Expressions.NeedsParentheses(expression))
			{
				expression = "(" + expression + ").ToString()";
			}
			else
			{
				expression = expression + ".ToString()";
			}
			return true;
		}

		if (category == PrimitiveTypeCategory.None && sourceType.Length > 0 && EnumRegistry.IsEnum(sourceType))
		{
			if (ConversionSettings.StrictOff)
			{
				return false;
			}

			if (Expressions.NeedsParentheses(expression))
			{
				expression = "((int)(" + expression + ")).ToString()";
			}
			else
			{
				expression = "((int)" + expression + ").ToString()";
			}
			return true;
		}

		bool callRemains = true;
		bool hasNumericType = false;
		bool hasNumericSum = false;
		bool addedStringCall = false;
		bool hasCharType = false;
		string combinedExpression = "";
		List<string> parts = TextUtilities.SplitOutsideBrackets(expression, '+', false);
		for (int i = 0; i < parts.Count; i++)
		{
			if (i > 0)
			{
				combinedExpression += " + ";
			}
			string part = parts[i].Trim();

			PrimitiveTypeCategory partCategory = TypeAnalysis.GetExpressionCategory(part);

			if (partCategory == PrimitiveTypeCategory.Object)
			{
				callRemains = false;
				MemberReferenceLogic logic = new MemberReferenceLogic("string", "", "");
				if (logic.TryConvertOperands(ref part) == false)
				{
					TryConvertToString(ref part, false);
				}
				combinedExpression += part;
			}
			else if (partCategory == PrimitiveTypeCategory.Char)
			{
				hasCharType = true;
				callRemains = false;
				if (addedStringCall)
				{
					return false;
				}

				if (TextUtilities.IsCharLiteral(part))
				{
					combinedExpression += part.TrimEnd('c', 'C');
				}
				else if (Expressions.NeedsParentheses(part))
				{
					combinedExpression += "(" + part + ").ToString()";
				}
				else
				{
					combinedExpression += part + ".ToString()";
				}
			}
			else if (partCategory == PrimitiveTypeCategory.String)
			{
				if (hasCharType)
				{
					return false;
				}

				if (hasNumericSum)
				{
					return false;
				}

				addedStringCall = true;
				hasNumericType = false;
				callRemains = false;
				combinedExpression += part;
			}
			else if (TypeAnalysis.IsNumeric(partCategory))
			{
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
			if (ConversionSettings.StrictOff)
			{
				return false;
			}

			if (parts.Count == 1)
			{
				if (Expressions.NeedsParentheses(expression))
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

		if (isNullable == false && trimmedExpression == Keywords.Nothing)
		{
			expression = DefaultValues.Get(PrimitiveTypeCategory.Float);
			return true;
		}

		if (NumericLiterals.IsNumber(trimmedExpression))
		{
			return false;
		}
		if (NumericLiterals.IsUnsuffixed(trimmedExpression))
		{
			expression = trimmedExpression + "F";
			return true;
		}

		if (Options.Current.NoImplicitCasts)
		{
			return false;
		}

		PrimitiveTypeCategory category = TypeAnalysis.GetExpressionCategory(trimmedExpression);
		if (category == PrimitiveTypeCategory.Double || category == PrimitiveTypeCategory.Decimal)
		{
			if (Expressions.NeedsParentheses(expression))
			{
				expression = "(float)(" + expression + ")";
			}
			else
			{
				expression = "(float)" + expression;
			}
			return true;
		}

		if (ConversionSettings.StrictOff)
		{
			return false;
		}

		if (category == PrimitiveTypeCategory.Object)
		{
			if (expression.StartsWith('-') && Expressions.GetOperandAfter(expression, 0, OperandOptions.None) == expression.Substring(1))
			{
				expression = "-System.Convert.ToSingle(" + expression.TrimStart('-') + ")";
			}
			else
			{
				expression = "System.Convert.ToSingle(" + trimmedExpression + ")";
			}
			return true;
		}

		if (category == PrimitiveTypeCategory.String)
		{
			if (TextUtilities.IsStringLiteral(expression))
			{
				if (expression.Length > 2 && NumericLiterals.IsInteger(expression.Substring(1, expression.Length - 2)))
				{
					expression = expression.Substring(1, expression.Length - 2);
					return true;
				}
				return false;
			}
			if (StringSearch.EndsWithOrdinal(expression, ".ToString()"))
			{
				string expression2 = expression.Substring(0, expression.Length - ".ToString()".Length);
				if (TypeAnalysis.GetExpressionCategory(expression2) == PrimitiveTypeCategory.Float)
				{
					expression = expression2;
					return true;
				}
			}
			else if (StringSearch.StartsWithOrdinal(expression, Conversions.GetConvertFunction(PrimitiveTypeCategory.String) + "("))
			{
				int firstParenthesis = expression.IndexOf('(');
				int lastParenthesis = Brackets.FindClosing(expression, firstParenthesis);
				if (lastParenthesis == expression.Length - 1)
				{
					string expression2 = Brackets.Inner(expression, firstParenthesis, lastParenthesis);
					if (TypeAnalysis.GetExpressionCategory(expression2) == PrimitiveTypeCategory.Float)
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

		if (isNullable == false && trimmedExpression == Keywords.Nothing)
		{
			expression = DefaultValues.Get(PrimitiveTypeCategory.Double);
			return true;
		}

		if (Options.Current.NoImplicitCasts)
		{
			return false;
		}

		PrimitiveTypeCategory category = TypeAnalysis.GetExpressionCategory(trimmedExpression);
		if (category == PrimitiveTypeCategory.Decimal)
		{
			expression = "System.Convert.ToDouble(" + trimmedExpression + ")";
			return true;
		}

		if (ConversionSettings.StrictOff)
		{
			return false;
		}

		if (category == PrimitiveTypeCategory.Object)
		{
			if (expression.StartsWith('-') && Expressions.GetOperandAfter(expression, 0, OperandOptions.None) == expression.Substring(1))
			{
				expression = "-System.Convert.ToDouble(" + expression.TrimStart('-') + ")";
			}
			else
			{
				expression = "System.Convert.ToDouble(" + trimmedExpression + ")";
			}
			return true;
		}

		if (category == PrimitiveTypeCategory.String)
		{
			if (TextUtilities.IsStringLiteral(expression))
			{
				if (expression.Length > 2 && NumericLiterals.IsInteger(expression.Substring(1, expression.Length - 2)))
				{
					expression = expression.Substring(1, expression.Length - 2);
					return true;
				}
				return false;
			}
			if (StringSearch.EndsWithOrdinal(expression, ".ToString()"))
			{
				string expression2 = expression.Substring(0, expression.Length - ".ToString()".Length);
				if (TypeAnalysis.GetExpressionCategory(expression2) == PrimitiveTypeCategory.Double)
				{
					expression = expression2;
					return true;
				}
			}
			else if (StringSearch.StartsWithOrdinal(expression, Conversions.GetConvertFunction(PrimitiveTypeCategory.String) + "("))
			{
				int firstParenthesis = expression.IndexOf('(');
				int lastParenthesis = Brackets.FindClosing(expression, firstParenthesis);
				if (lastParenthesis == expression.Length - 1)
				{
					string expression2 = Brackets.Inner(expression, firstParenthesis, lastParenthesis);
					if (TypeAnalysis.GetExpressionCategory(expression2) == PrimitiveTypeCategory.Double)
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

	private static bool TryConvertToChar(ref string expression, bool isNullable)
	{
		if ((isNullable == false) && (expression.Trim() == Keywords.Nothing))
		{
			expression = DefaultValues.Get(PrimitiveTypeCategory.Char);
			return true;
		}
		if (TextUtilities.IsCharLiteral(expression) && TextUtilities.IsCharAt(expression, expression.Length - 1, 'c', true) == false && TextUtilities.IsCharAt(expression, expression.Length - 1, 'C', true) == false)
		{
			expression += "c";
			return true;
		}
		if (expression == @"""""" || expression == "vbNullChar" || expression == "Microsoft.VisualBasic.Constants.vbNullChar")
		{
			expression = "\"\\0\"c";
			return true;
		}
		if (TypeAnalysis.IsStringExpression(expression) && TextUtilities.IsCharLiteral(expression) == false)
		{
			if (Expressions.NeedsParentheses(expression))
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

	private static bool TryConvertToDate(ref string expression, bool isNullable)
	{
		if (isNullable == false && expression.Trim() == Keywords.Nothing)
		{
			expression = DefaultValues.Get(PrimitiveTypeCategory.Date);
			return true;
		}
		if (ConversionSettings.StrictOff)
		{
			return false;
		}
		if (Options.Current.NoImplicitCasts)
		{
			return false;
		}
		PrimitiveTypeCategory category = TypeAnalysis.GetExpressionCategory(expression.Trim());
		if (category == PrimitiveTypeCategory.String || category == PrimitiveTypeCategory.Object)
		{
			expression = "System.Convert.ToDateTime(" + expression + ")";
			return true;
		}
		return false;
	}

	private static bool TryConvertToIntPtr(ref string expression, bool isNullable)
	{
		if (isNullable == false && expression.Trim() == Keywords.Nothing)
		{
			expression = DefaultValues.Get(PrimitiveTypeCategory.IntPtr);
			return true;
		}
		if (ConversionSettings.StrictOff)
		{
			return false;
		}
		if (Options.Current.NoImplicitCasts)
		{
			return false;
		}
		if (TypeAnalysis.IsIntegralExpression(expression))
		{
			if (Expressions.NeedsParentheses(expression))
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

	private static bool TryConvertToUIntPtr(ref string expression, bool isNullable)
	{
		if (isNullable == false && expression.Trim() == Keywords.Nothing)
		{
			expression = DefaultValues.Get(PrimitiveTypeCategory.UIntPtr);
			return true;
		}
		if (ConversionSettings.StrictOff)
		{
			return false;
		}
		if (Options.Current.NoImplicitCasts)
		{
			return false;
		}
		if (TypeAnalysis.IsIntegralExpression(expression))
		{
			if (Expressions.NeedsParentheses(expression))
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

	private static bool TryAddNullableBooleanComparison(ref string expression)
	{
		if (StringSearch.StartsWithOrdinal(expression.TrimStart('!', ' '), "DorbevoTempNullPropagationOperator("))
		{
			int openParen = expression.IndexOf('(');
			int closeParen = Brackets.FindClosing(expression, openParen);
			if (closeParen > -1)
			{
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
		else if (TypeAnalysis.TryGetExpressionType(expression.TrimStart('!', ' '), out string sourceType, out string sourceGenerics, out string sourceArray, false, false))
		{
			if (sourceGenerics.Length > 0 && sourceArray.Length == 0 && TypeAnalysis.IsNullableType(sourceType))
			{
				string correctedTypeName = GenericArguments.Unwrap(sourceGenerics);
				if (TypeAnalysis.GetCategory(correctedTypeName) == PrimitiveTypeCategory.Boolean)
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

	private bool TryConvertOperands(ref string expression)
	{
		if (Expressions.TrySplitAtOperator(expression, out int previousCloseParen, out string left, out int nextOpenParen, out string right))
		{
			bool addedCastL = false;
			if (! Expressions.IsNullLiteral(right))
			{
				int originalLength = right.Length;
				if (TryConvert(ref right, false))
				{
					addedCastL = true;
					expression = StringSearch.ReplaceRange(expression, nextOpenParen, originalLength, right);
				}
			}

			bool addedCastR = false;
			if (! Expressions.IsNullLiteral(left))
			{
				int originalLength = left.Length;
				if (TryConvert(ref left, false))
				{
					addedCastR = true;
					expression = StringSearch.ReplaceRange(expression, previousCloseParen, originalLength, left);
				}
			}

			if (addedCastR || addedCastL)
			{
				return true;
			}
		}
		else if (expression.IndexOf('(') > -1)
		{
			if (StringSearch.StartsWithOrdinal(expression, "If(") == true || StringSearch.StartsWithOrdinal(expression, "IIf(") == true || (expression.Length > "Microsoft.VisualBasic.Interaction.IIf(".Length && StringSearch.StartsWithOrdinal(expression, "Microsoft.VisualBasic.Interaction.IIf(") == true))
			{
				int openParen = expression.IndexOf('(');
				int closeParen = Brackets.FindClosing(expression, openParen);
				if (closeParen > -1 && closeParen == expression.Length - 1)
				{
					string argumentList = Brackets.Inner(expression, openParen, closeParen);
					if (argumentList.Length > 0)
					{
						List<string> arguments = TextUtilities.SplitOutsideBrackets(argumentList, ',', false);
						if (arguments.Count == 2 && StringSearch.StartsWithOrdinal(expression, "If("))
						{
							left = arguments[0].Trim();
							right = arguments[1].Trim();

							bool addedCastL = false;
							if (! Expressions.IsNullLiteral(left))
							{
								if (TryConvert(ref left, false))
								{
									addedCastL = true;
								}
							}

							bool addedCastR = false;
							if (! Expressions.IsNullLiteral(right))
							{
								if (TryConvert(ref right, false))
								{
									addedCastR = true;
								}
							}

							if (addedCastL || addedCastR)
							{
								expression = StringSearch.ReplaceRange(expression, openParen + 1, closeParen - openParen - 1, left + ", " + right);
								return true;
							}
						}
						else if (arguments.Count == 3)
						{
							string condition = arguments[0].Trim();
							left = arguments[1].Trim();
							right = arguments[2].Trim();
							if ((Category == PrimitiveTypeCategory.None) && StringSearch.StartsWithOrdinal(left, "CType(") == false && StringSearch.StartsWithOrdinal(right, "DirectCast(") == false && TypeAnalysis.TryGetExpressionType(left, out string leftTypeName, out string leftGenerics, out string leftArray, true, false) && leftArray.Length == 0 && leftGenerics.Length == 0)
							{
								PrimitiveTypeAlias leftCache = Project.Current.FindType(leftTypeName, GenericArguments.Count(leftGenerics));
								if (leftCache != null)
								{
									if (TypeAnalysis.TryGetExpressionType(right, out string rightTypeName, out string rightGenerics, out string rightArray, true, false) && rightArray.Length == 0 && rightGenerics.Length == 0 && leftTypeName != rightTypeName)
									{
										PrimitiveTypeAlias rightCache = Project.Current.FindType(rightTypeName, GenericArguments.Count(rightGenerics));
										if (rightCache != null)
										{
											if (leftCache.BaseTypeName == rightCache.BaseTypeName)
											{
												expression = StringSearch.ReplaceRange(expression, openParen + 1, closeParen - openParen - 1, condition + ", (" + leftCache.BaseTypeName + ")" + left + ", " + right);
												return true;
											}
										}
									}
								}
							}

							bool addedCastL = false;
							if (! Expressions.IsNullLiteral(left))
							{
								if (TryConvert(ref left, false))
								{
									addedCastL = true;
								}
							}

							bool addedCastR = false;
							if (! Expressions.IsNullLiteral(right))
							{
								if (TryConvert(ref right, false))
								{
									addedCastR = true;
								}
							}

							if (isObject)
							{
								PrimitiveTypeCategory leftCategory = TypeAnalysis.GetExpressionCategory(left);
								PrimitiveTypeCategory rightCategory = TypeAnalysis.GetExpressionCategory(right);
								if (leftCategory != rightCategory)
								{
									if (leftCategory != PrimitiveTypeCategory.Object && rightCategory != PrimitiveTypeCategory.Object)
									{
										if (Expressions.NeedsParentheses(left))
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
								expression = StringSearch.ReplaceRange(expression, openParen + 1, closeParen - openParen - 1, condition + ", " + left + ", " + right);
								return true;
							}
						}
					}
				}
			}
		}
		return false;
	}

	public void ConvertAroundOperator(ref string expression, ref int closeParen, ref int openParen)
	{
		if (closeParen > 0)
		{
			if (TextUtilities.PreviousNonWhiteSpace(expression, closeParen - 1) == ')')
			{
				return;
			}
		}

		if (openParen < expression.Length)
		{
			string bound = Expressions.GetOperatorAfter(expression, openParen, out bool outsideParentheses);
			if (bound.Length > 0)
			{
				int nextParenthesis = StringSearch.IndexOfOrdinal(expression, bound, openParen) + bound.Length;
				string right = Expressions.GetOperandAfter(expression, nextParenthesis - 1, OperandOptions.None).Trim();
				if (right == "{}" && bound == "=" && TextUtilities.PreviousNonWhiteSpace(expression, closeParen - 1) == ']')
				{
					return;
				}
				int originalLength = right.Length;
				if (originalLength == 0)
				{
					return;
				}
				int index = StringSearch.IndexOfOrdinal(expression, right, nextParenthesis);
				if (TryConvert(ref right, outsideParentheses))
				{
					expression = StringSearch.ReplaceRange(expression, index, originalLength, right);
					if (bound == "==" || bound == "!=")
					{
						if (StringSearch.StartsWithOrdinal(right, "default("))
						{
							int openParenthesys = expression.IndexOf('(', openParen);
							int closeParenthesys = Brackets.FindClosing(expression, openParenthesys);
							if (closeParenthesys > -1)
							{
								string left = expression.Substring(closeParen, openParen - closeParen);
								if (bound == "==")
								{
									expression = StringSearch.ReplaceRange(expression, closeParen, 1 + closeParenthesys - closeParen, "object.Equals(" + left + ", " + right + ")");
									closeParen = closeParen + ("object.Equals(").Length;
								}
								else if (bound == "!=")
								{
									expression = StringSearch.ReplaceRange(expression, closeParen, 1 + closeParenthesys - closeParen, " ! object.Equals(" + left + ", " + right + ")");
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
			if (openParen < expression.Length && TextUtilities.NextNonWhiteSpace(expression, openParen) == '.')
			{
				return;
			}
			string left = Expressions.GetOperatorBefore(expression, closeParen);
			if (left.Length > 0)
			{
				int index = StringSearch.LastIndexOfOrdinal(expression, left, closeParen - 1);
				string setLeft = Expressions.GetOperandBefore(expression, index, OperandOptions.None).Trim();
				int originalLength = setLeft.Length;
				if (originalLength == 0)
				{
					return;
				}
				int innerIndex = StringSearch.LastIndexOfOrdinal(expression, setLeft, index);
				if (TryConvert(ref setLeft, true))
				{
					expression = StringSearch.ReplaceRange(expression, innerIndex, originalLength, setLeft);
					closeParen = closeParen + (setLeft.Length - originalLength);
					openParen = openParen + (setLeft.Length - originalLength);
				}
			}
		}
	}
}
