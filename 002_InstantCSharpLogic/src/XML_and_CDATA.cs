/*
 * Converts VB parameter declaration lists and named-argument calls to C# form, and turns VB XML
 * literals and CDATA sections into C# code. _g3294 moves CDATA content out of the line into a
 * static dictionary under a generated key. ReturnContentsOfCDATASections puts that content back as
 * a verbatim string, so it must run after _g3294 on the same text. FixXML wraps each literal
 * element in an XElement.Parse call, using quote markers that become real quotes only at the
 * outermost call. _g3297 may then switch that call to XDocument.Parse from the declared type.
 */
using StringHelper = _g1575;

/// <summary>
/// Builds C# parameter text from a comma-separated VB declaration list, and rebuilds VB
/// named-argument calls in declaration order.
/// </summary>
internal static class DeclarationFormatter
{
   ///<summary>
   ///outputting a part of the multiple declarations and multiple initialization output
   ///</summary>
   public static string _g3278(string VBDeclarations, out bool hasOptionalParameters, out bool hasOptionalByRefPhrase, bool addDeclarations_ifClass, bool isDeclareStatement, bool omitModifier, System.Collections.Generic.List<string> vbLines, int currentVBLine)
   {
      // Both out flags start false, so the early return on an empty list reports no optional
      // parameters.
      hasOptionalParameters = false;
      hasOptionalByRefPhrase = false;

      if (VBDeclarations.Length == 0)
         return "";

      string output = "";
      bool isFirstVariable = false;

      // Each comma-separated part is handled on its own, and output gets the parts back joined by
      // ", ".
      System.Collections.Generic.List<string> declarationParts = _g1575.Copyright_LorriVik_g1611(VBDeclarations, ',', false);

      // Searched over the whole list, so one Optional ByRef phrase anywhere suppresses the default
      // values of every optional part below.
      hasOptionalByRefPhrase = _g1575._g1617(VBDeclarations, "Optional ByRef", 0, true) > -1 || _g1575._g1617(VBDeclarations, "ByRef Optional", 0, true) > -1; //$NON-NLS-1$ //$NON-NLS-2$

      bool usedDynamicTypeMultiplePerLine = false;

      for (int count = 0; count < declarationParts.Count; count++)
      {
         declarationParts[count] = declarationParts[count].Trim();

         bool isAttribute;
         string attributes;
         // A part beginning with '<' carries attributes, which are split off before parsing; when
         // _g2102._g2107 accepts them, they are still passed to ParseParameter but not written in
         // front of the part.
         if (_g1575.Copyright_LorriVik_g1591(declarationParts[count], 0, '<', true))
         {
            isAttribute = true;
            string declarationPart = declarationParts[count];
            _g2102._g2109(ref declarationPart, out attributes);
            declarationParts[count] = declarationPart;
            if (attributes.Length > 0 && _g2102._g2107(attributes))
               isAttribute = false;
         }
         else
         {
            isAttribute = false;
            attributes = "";
         }

         // ParseParameter splits the part into modifiers, the before text, the type, its suffix
         // and the after text; the before text is written after the type below.
         _g2820._g2018.ParseParameter(declarationParts[count], omitModifier, out string access_modifiers, out string before, out string type, out string after, out bool isOptional, out bool isParamArray, out string typeSuffix, attributes, out string vbDeclaration);

         string initialization = "";

         if (isOptional)
         {
            hasOptionalParameters = true;

            // The default is the text after the first '=', start-trimmed, so in "Optional x As
            // Integer = 5" it is "5"; with no '=' there is no default.
            if (!hasOptionalByRefPhrase)
            {
               int indexOfAssignment = declarationParts[count].IndexOf('=');
               if (indexOfAssignment > -1)
               {
                  initialization = declarationParts[count].Substring(indexOfAssignment + 1).TrimStart();
                  if (after.Length == 0)
                     MethodParameter.DetermineTypeCharacterForVariable(new NonConstantVariable(type, typeSuffix, after), type, after, ref initialization);
               }
            }
         }

         // The flag turns true after the first part, so a separator precedes every part but the
         // first: three parts give "p1, p2, p3".
         if (isFirstVariable)
            output += ", "; //$NON-NLS-1$

         string attributesString;
         if (isAttribute)
            attributesString = attributes + " "; //$NON-NLS-1$
         else
            attributesString = ""; //$NON-NLS-1$

         string cSharpType = before;

         // Three layouts: "params" before a ParamArray; bare type text when modifiers are omitted
         // and the before text is empty; otherwise optional modifiers, then the type, then the
         // before text.
         if (isParamArray)
            attributesString += "params " + type + typeSuffix + after + " " + cSharpType; //$NON-NLS-1$ //$NON-NLS-2$
         else if (omitModifier && cSharpType.Length == 0)
            attributesString += type + typeSuffix + after;
         else
         {
            // An object type with no after text becomes dynamic when a following line, up to the
            // bound from _g1840._g1867, passes the full-form check. Only non-blank, non-comment
            // lines are tested, with any statement label removed first, and the scan stops at the
            // first match.
            if (type == "object" && vbLines != null && after.Length == 0) //$NON-NLS-1$
            {
               int indexOfUpper = _g1840._g1867(vbLines, currentVBLine);
               if (indexOfUpper > -1)
               {
                  for (int count2 = currentVBLine + 1; count2 < indexOfUpper; count2++)
                  {
                     string temp = vbLines[count2].Trim();
                     if (temp.Length != 0 && !_g558._g565(temp, StatementLabel.CommentMarker))
                     {
                        string name;
                        StatementLabel.SeparateStatementLabelFromLine(ref temp, out name);
                        if (DataTypeHelper.CheckIfInitializationIsFullFormVarDataType(temp, cSharpType))
                        {
                           type = "dynamic"; //$NON-NLS-1$
                           usedDynamicTypeMultiplePerLine = true;
                           break;
                        }
                     }
                  }
               }
            }

            if (access_modifiers.Length > 0)
               attributesString += access_modifiers + " " + type + typeSuffix + after + " " + cSharpType; //$NON-NLS-1$ //$NON-NLS-2$
            else
               attributesString += type + typeSuffix + after + " " + cSharpType; //$NON-NLS-1$
         }

         if (isOptional && !hasOptionalByRefPhrase && initialization.Length > 0)
         {
            // optional specifier but no DefaultParameterValueAttribute
            attributesString += " = " + initialization; //$NON-NLS-1$
         }
         output += attributesString;

         // For class declarations each part is also registered through _g2820._g2018._g2873 with
         // its final type text, which may be the dynamic replacement.
         if (addDeclarations_ifClass)
         {
            _g2820._g2018._g2873(before, 0, type, typeSuffix, after, false, false, isDeclareStatement, true);
         }

         isFirstVariable = true;
      }

      // Runs once per call, only in project conversions and only while DynamicReferenceAdded is
      // false.
      if (usedDynamicTypeMultiplePerLine)
      {
         if (_g2760._g2018.IsProjectConversion && !_g2760._g2018.DynamicReferenceAdded)
            _g2760._g2018._g2779();
      }
      return output;
   }

   /// <summary>
   /// Fills empty VB arguments from defaults by position; vbXMLDeclarationsList must have at least
   /// as many entries as VBDeclarations, and a null list does nothing.
   /// </summary>
   public static void CheckIDeclarationInVBXMLDeclarationsList(System.Collections.Generic.IReadOnlyList<_g2735> vbXMLDeclarationsList, System.Collections.Generic.List<string> VBDeclarations, ref bool isVBDeclarationsChanged, out bool isCSharpDeclarationsNeeded)
   {
      isCSharpDeclarationsNeeded = false;
      if (VBDeclarations != null)
      {
         for (int count = 0; count < VBDeclarations.Count; count++)
         {
            // An empty entry takes the declaration's DefaultValue when _g1774 is set. The first
            // empty entry without it ends the scan and asks for C# declarations, leaving later
            // empty entries unfilled.
            if (VBDeclarations[count].Length == 0)
            {
               if (vbXMLDeclarationsList[count]._g1774)
               {
                  VBDeclarations[count] = vbXMLDeclarationsList[count].DefaultValue;
                  // This flag is only ever set here, never cleared, so a true value passed in by
                  // the caller survives.
                  isVBDeclarationsChanged = true;
               }
               else
               {
                  isCSharpDeclarationsNeeded = true;
                  return;
               }
            }
         }
      }
   }

   /// <summary>
   /// Reorders an argument list containing ":=" into positional order for the first `parameter`
   /// declarations. It returns true only when output was rewritten; on every false path output
   /// holds its original text.
   /// </summary>
   public static bool CheckForNamedArguments(ref string output, int parameter, System.Collections.Generic.IReadOnlyList<_g2735> vbXMLDeclarationsList, out System.Collections.Generic.List<int> namedArgumentPositions, out bool firstNamedArgumentEqualsEncountered)
   {
      namedArgumentPositions = null;
      firstNamedArgumentEqualsEncountered = false;
      string outputBeforeNamedArgument = output;

      if (_g1575._g1614(output, ":=", 0, true) > -1) //$NON-NLS-1$
      {
         // Only one space before ":=" is removed, so "a :=1" becomes "a:=1" and the later test on
         // name + ":=" can match.
         output = _g1575._g1608(output, " :=", ":=", true, true); //$NON-NLS-1$ //$NON-NLS-2$
         System.Collections.Generic.List<string> arguments = _g1575.Copyright_LorriVik_g1611(output, ',', false);
         output = ""; //$NON-NLS-1$
         int namedArgumentCount = 0;

         namedArgumentPositions = new System.Collections.Generic.List<int>();

         // namedArgumentPositions records, for each argument, the matched declaration index, or -1
         // for a positional one: "1, c:=3" against (a, b, c) gives [-1, 2].
         for (int count = 0; count < arguments.Count; count++)
         {
            arguments[count] = arguments[count].Trim();
            int indexOfNamedArgument = _g1575._g1614(arguments[count], ":=", 0, true); //$NON-NLS-1$
            if (indexOfNamedArgument > -1)
            {
               string name = arguments[count].Substring(0, indexOfNamedArgument).Trim();

               bool isValidName = false;
               // Only the first `parameter` declarations are searched; a name that matches none of
               // them aborts the rewrite and sets firstNamedArgumentEqualsEncountered.
               for (int count2 = 0; count2 < parameter; count2++)
               {
                  if (_g558.Copyright_LorriVik_g561(vbXMLDeclarationsList[count2]._name, name))
                  {
                     isValidName = true;
                     namedArgumentPositions.Add(count2);
                     break;
                  }
               }
               if (!isValidName)
               {
                  firstNamedArgumentEqualsEncountered = true;
                  output = outputBeforeNamedArgument;
                  return false;
               }
               namedArgumentCount++;
            }
            else
               namedArgumentPositions.Add(-1);
         }

         if (namedArgumentCount == 0)
         {
            // this is not an error:  Method(,,,)
            output = outputBeforeNamedArgument;
            return false;
         }

         // Rebuilds in declaration order: an argument matched against name + ":=" wins, else the
         // unnamed argument at the same index, else a non-empty default when _g1774 is set;
         // otherwise the list is cut short. For (a, b = 0, c) and "1, c:=3" this yields "1, 0, 3".
         for (int count = 0; count < parameter; count++)
         {
            string name = vbXMLDeclarationsList[count]._name;
            bool addedParameter = false;

            for (int count2 = 0; count2 < arguments.Count; count2++)
            {
               if (_g558.Copyright_LorriVik_g566(arguments[count2], name + ":=")) //$NON-NLS-1$
               {
                  output += arguments[count2].Substring(name.Length + ":=".Length).Trim(); //$NON-NLS-1$
                  addedParameter = true;
                  break;
               }
            }

            if (!addedParameter)
            {
               if (arguments.Count > count && _g1575._g1614(arguments[count], ":=", 0, true) == -1) //$NON-NLS-1$
                  output += arguments[count];
               else if (vbXMLDeclarationsList[count]._g1774 && vbXMLDeclarationsList[count].DefaultValue.Length > 0)
                  output += vbXMLDeclarationsList[count].DefaultValue;
               else
                  break;
            }
            output += ", "; //$NON-NLS-1$
         }
         // Drops the ", " appended after the last value; any trailing commas or spaces of that
         // value go too.
         output = output.TrimEnd(new char[] { ',', ' ' });
         return true;
      }
      return false;
   }
}

/// <summary>
/// Moves CDATA text out into keyed verbatim literals and rewrites XML literals as XElement or
/// XDocument Parse calls.
/// </summary>
internal static class XmlLiteralConverter
{
   /// <summary>
   /// Key prefix, which has no lowercase x; with the counter and a trailing 'x' it forms keys such
   /// as XML_Verbatim1x, so the first 'x' after a found prefix ends the key.
   /// </summary>
   private const string XMLVerbatim = "XML_Verbatim"; //$NON-NLS-1$

   /// <summary>
   /// Replaces the first CDATA section in output with a generated key. A section not closed on this
   /// line takes in the following VB lines up to the one holding "]]&gt;", and each line taken is
   /// overwritten with "ignore".
   /// </summary>
   public static void _g3294(ref string output, System.Collections.Generic.List<string> vbLines, int currentVBLine)
   {
      int indexOfCDATA = _g1575._g1614(output, "<![CDATA[", 0, true); //$NON-NLS-1$
      if (indexOfCDATA > -1)
      {
         // startPosition is the final '[' of the marker and content starts one past it: in "x =
         // <![CDATA[ab]]>" the marker is at 4, startPosition is 12 and content runs from 13.
         int startPosition = indexOfCDATA + "<![CDATA[".Length - 1; //$NON-NLS-1$

         int endPosition = _g558._g569(output, "]]>", startPosition); //$NON-NLS-1$
         if (endPosition > -1)
         {
            // all our source code is on one line
            int newEndPosition = endPosition + "]]>".Length - 1; //$NON-NLS-1$
            string replacement;

            // Quotes are doubled for a C# verbatim string, so a"b becomes @"a""b"; the literal is
            // stored and only the key enters output.
            AddToCDATALiteralInsideArrayOfStringDictionary("@\"" + output.Substring(startPosition + 1, endPosition - (startPosition + 1)).Replace("\"", "\"\"") + "\"", out replacement); //$NON-NLS-1$ //$NON-NLS-2$

            // The removed span runs from '<' to the final '>' of "]]>", so the example leaves "x =
            // XML_Verbatim1x" when it is the first key made.
            output = _g558._g563(output, indexOfCDATA, newEndPosition - indexOfCDATA + 1, replacement);
         }
         else
         {
            // Multi-line case: the literal keeps the rest of this line, then each following line
            // right-trimmed only and joined with CRLF, so leading indentation stays inside the
            // string.
            string newOutput = "@\"" + output.Substring(startPosition + 1).Replace("\"", "\"\""); //$NON-NLS-1$

            for (int count = currentVBLine + 1; count < vbLines.Count; count++)
            {
               string input = vbLines[count].TrimEnd();  // removed the trim start   so the Return string can line up

               endPosition = _g558._g569(input, "]]>", 0); //$NON-NLS-1$

               if (endPosition > -1)
               {
                  int newEndPos = endPosition + "]]>".Length - 1; //$NON-NLS-1$

                  newOutput += "\r\n" + input.Substring(0, endPosition).Replace("\"", "\"\"") + "\""; //$NON-NLS-1$ //$NON-NLS-2$

                  string t2;
                  AddToCDATALiteralInsideArrayOfStringDictionary(newOutput, out t2);

                  // The text before the marker is right-trimmed and followed by the key, then by
                  // anything after "]]>" on the closing line.
                  output = output.Substring(0, indexOfCDATA).TrimEnd() + t2;

                  if (newEndPos < input.Length - 1)
                     output += input.Substring(newEndPos + 1);

                  vbLines[count] = "ignore"; //$NON-NLS-1$
                  return;
               }

               newOutput += ("\r\n" + input.Replace("\"", "\"\""));
               vbLines[count] = "ignore"; //$NON-NLS-1$
            }
         }
      }
   }

   /// <summary>
   /// The counter is incremented before each key is built and nothing in the class lowers it, so
   /// each call makes a new key for Dictionary.Add.
   /// </summary>
   private static void AddToCDATALiteralInsideArrayOfStringDictionary(string literal, out string key)
   {
      tempX++;
      key = XMLVerbatim + tempX.ToString() + "x"; //$NON-NLS-1$
      theArrayOfStringDictionary.Add(key, literal);
   }

   /// <summary>
   /// Rewrites each XML element literal in output as System.Xml.Linq.XElement.Parse(...) with the
   /// element text held between Xml_temp_quote markers. With convertQuotes false the markers become
   /// real quotes at the end; the recursive calls pass true, so their markers survive until the
   /// outer call finishes.
   /// </summary>
   public static void FixXML(ref string output, bool convertQuotes)
   {
      // Paired with ReturnFromCode in the finally block, so whatever ExtractFromCode takes out is
      // restored on every exit from the try, including the early returns.
      XmlCommentHelper.ExtractFromCode(ref output);

      try
      {
         string extractedContent = ""; //$NON-NLS-1$

         int lessThanIndex = -1;
         // Walks each '<'; processing stops when AppCore._g43 is true or when '<' is the last
         // character.
         while ((lessThanIndex = _g1575._g1614(output, '<', lessThanIndex + 1)) > -1)
         {
            if (AppCore._g43)
               return;

            if (lessThanIndex + 1 == output.Length)
               return;

            if (output[lessThanIndex + 1] != '/')
               // not an ending XML tag
            {
               int greaterThanIndex = -1;

               string sub = output.Substring(lessThanIndex + 1).TrimStart();
               if (_g558._g565(sub, "<%=") || _g558._g565(sub, "<%:")) //$NON-NLS-1$ //$NON-NLS-2$
               {
                  // Example:
                  //   Return <File Importance="high"><%= Sentence.Randomize(3) %></File>

                  int index = _g1575._g1619(output, "/>", -1, true); //$NON-NLS-1$
                  if (index > -1)
                  {
                     greaterThanIndex = ("/>").Length - 1 + index; //$NON-NLS-1$
                  }
                  else
                     return;
               }
               // Example:
               //       <employee>
               //          <name><!-- Vacation policy is 16 days + 1 day for each 4 years of service --><%= Me.CalculateName() %></name>
               //         <title><%= Me.Title %></title>
               else if (_g558._g565(sub, "!--")) //$NON-NLS-1$
               {
                  // Comments and <? ?> declarations are cut out of output into extractedContent,
                  // which later prefixes the next element's string. Decrementing lessThanIndex
                  // makes the next search start at the same position, where the following text now
                  // sits; a missing terminator ends the method.
                  int commentIndex = _g1575._g1614(output, "-->", lessThanIndex, true); //$NON-NLS-1$
                  if (commentIndex > -1)
                  {
                     int removeUpTo = ("-->").Length - 1 + commentIndex; //$NON-NLS-1$
                     int removeLimit = 1 + removeUpTo - lessThanIndex;

                     extractedContent += output.Substring(lessThanIndex, removeLimit);

                     output = output.Remove(lessThanIndex, removeLimit);

                     lessThanIndex--;

                     continue;
                  }
                  else
                     return;
               }
               // Example:
               //   <?xml version="1.0" encoding="UTF-8"?>
               else if (_g1575.Copyright_LorriVik_g1591(output, lessThanIndex + 1, '?', true))
               {
                  int startAndEndIndex = _g1575._g1614(output, "?>", lessThanIndex, true); //$NON-NLS-1$
                  if (startAndEndIndex > -1)
                  {
                     int removeUpTo = ("?>").Length - 1 + startAndEndIndex; //$NON-NLS-1$
                     int removeLimit = 1 + removeUpTo - lessThanIndex;

                     extractedContent += output.Substring(lessThanIndex, removeLimit);

                     output = output.Remove(lessThanIndex, removeLimit);

                     lessThanIndex--;

                     continue;
                  }
                  else
                     return;
               }
               else
               // then it should begin with a start tag name
               // look for "/>" for self-closing, or end tag
               {
                  // example:   <Name>
                  //            </Name>

                  string name = _g798._g808(output, lessThanIndex + 1);

                  if (name.Length > 0)
                  {
                     // nameEndIndex is just past the first occurrence of the name after '<'; if
                     // the text from there starts with "/>", the element is self-closing and its
                     // span ends at the next '>'.
                     int nameEndIndex = _g558._g569(output, name, lessThanIndex + 1) + name.Length;

                     if (_g558._g565(output.Substring(nameEndIndex).TrimStart(), "/>")) //$NON-NLS-1$
                     {
                        greaterThanIndex = output.IndexOf('>', nameEndIndex);
                     }
                     else
                     {
                        // Normalises "</ name" and "name >" so the end-tag search can match
                        // "</name>" exactly.
                        output = _g1575._g1608(output, "</ " + name, "</" + name, false, true); //$NON-NLS-1$ //$NON-NLS-2$

                        // fix mismatch
                        output = _g1575._g1608(output, name + " >", name + ">", false, true); //$NON-NLS-1$ //$NON-NLS-2$

                        // Example:
                        //   Return <Student><Name><![CDATA[Tom]]></Name><Number>201</Number><Course Position="last"><%= name %></Course></Student>
                        int index = _g1575._g1619(output, "</" + name + ">", -1, true); //$NON-NLS-1$ //$NON-NLS-2$
                        if (index > -1)
                        {
                           // Points at the end tag's '>': for "</Name>" found at 10, the sum is 10
                           // + 2 + 4 = 16.
                           greaterThanIndex = index + ("</").Length + name.Length; //$NON-NLS-1$
                        }
                        else
                        {
                           int index2 = _g1575._g1614(output, "/>", lessThanIndex + 1, true); //$NON-NLS-1$
                           if (index2 > -1)
                           {
                              // Fallback is the '>' of the first "/>" after the tag; with neither
                              // found, greaterThanIndex stays -1 and this element is left
                              // unchanged.
                              greaterThanIndex = index2 + 1;
                           }
                           else
                              greaterThanIndex = -1;
                        }
                     }
                  }
               }

               if (greaterThanIndex != -1)
               {
                  // remove all strings from left to '>' because there may be quotes such as in <File Importance="high">

                  string beforeReplacement = output.Substring(lessThanIndex, 1 + greaterThanIndex - lessThanIndex);

                  // The string is built as marker, saved comments or declarations, element span,
                  // marker, with every original quote turned into Xml_temp_quote_pair.
                  // extractedContent is cleared so it prefixes only this element; <a b="1"/> gives
                  // <a b=Xml_temp_quote_pair1Xml_temp_quote_pair/> between two Xml_temp_quote
                  // markers.
                  string replacement = "Xml_temp_quote"; //$NON-NLS-1$
                  if (extractedContent.Length > 0)
                  {
                     extractedContent = extractedContent.Replace("\"", "Xml_temp_quote_pair"); //$NON-NLS-1$ //$NON-NLS-2$
                     replacement += extractedContent;
                     extractedContent = ""; //$NON-NLS-1$
                  }

                  replacement += beforeReplacement.Replace("\"", "Xml_temp_quote_pair"); //$NON-NLS-1$ //$NON-NLS-2$
                  replacement += "Xml_temp_quote"; //$NON-NLS-1$

                  {
                     // convert embedded code like <emp id="<%= i %>"> into
                     //   <emp id="" + i + "">
                     //   but it must support nested xml so do recursive call

                     int insideTagCSharpCodeStartIndex = -1;
                     // Each <%= ... %> inside the span is converted on its own. Its end comes from
                     // _g290._g295 and is used only when the character before it is '%'; otherwise
                     // the search moves one position on.
                     while ((insideTagCSharpCodeStartIndex = _g1575._g1614(replacement, "<%=", insideTagCSharpCodeStartIndex + 1, true)) > -1) //$NON-NLS-1$
                     {
                        if (AppCore._g43)
                           return;

                        int insideTagCSharpCodeEndIndex = _g290._g295(replacement, insideTagCSharpCodeStartIndex);

                        if (insideTagCSharpCodeEndIndex > -1 && replacement[insideTagCSharpCodeEndIndex - 1] == '%')
                        {

                           // The code runs from just after "<%=" to the character before "%>", so
                           // "<%= i %>" yields " i ".
                           int csharpCodeStartIndex = insideTagCSharpCodeStartIndex + "<%=".Length; //$NON-NLS-1$
                           int csharpCodeEndIndex = insideTagCSharpCodeEndIndex - "%>".Length; //$NON-NLS-1$

                           string csharpCode = replacement.Substring(csharpCodeStartIndex, 1 + csharpCodeEndIndex - csharpCodeStartIndex);

                           // Recursion converts XML nested in the code and keeps its markers. The
                           // code is then placed between closing and reopening markers so it is
                           // concatenated, and its pair markers go back to real quotes because
                           // they belong to code, not to the string.
                           FixXML(ref csharpCode, true);

                           //convert to   string mine = "" + csharpCode + "";
                           csharpCode = "Xml_temp_quote + " + csharpCode + " + Xml_temp_quote"; //$NON-NLS-1$ //$NON-NLS-2$

                           csharpCode = csharpCode.Replace("Xml_temp_quote_pair", "\""); //$NON-NLS-1$ //$NON-NLS-2$

                           replacement = _g558._g563(replacement, insideTagCSharpCodeStartIndex, 1 + insideTagCSharpCodeEndIndex - insideTagCSharpCodeStartIndex, csharpCode);
                        }
                     }
                     insideTagCSharpCodeStartIndex = -1;

                     // Same handling for the <%: form; "<%:" has the same length as "<%=", so the
                     // offsets match.
                     while ((insideTagCSharpCodeStartIndex = _g1575._g1614(replacement, "<%:", insideTagCSharpCodeStartIndex + 1, true)) > -1) //$NON-NLS-1$
                     {
                        if (AppCore._g43)
                           return;

                        int insideTagCSharpCodeEndIndex = _g290._g295(replacement, insideTagCSharpCodeStartIndex);

                        if (insideTagCSharpCodeEndIndex > -1 && replacement[insideTagCSharpCodeEndIndex - 1] == '%')
                        {

                           int csharpCodeStartIndex = insideTagCSharpCodeStartIndex + "<%:".Length; // <%: ASP code render encoded HTML; //$NON-NLS-1$
                           int csharpCodeEndIndex = insideTagCSharpCodeEndIndex - "%>".Length; //$NON-NLS-1$

                           string csharpCode = replacement.Substring(csharpCodeStartIndex, 1 + csharpCodeEndIndex - csharpCodeStartIndex);

                           FixXML(ref csharpCode, true);

                           //convert to   string mine = "" + csharpCode + "";
                           csharpCode = "Xml_temp_quote + " + csharpCode + " + Xml_temp_quote"; //$NON-NLS-1$ //$NON-NLS-2$

                           csharpCode = csharpCode.Replace("Xml_temp_quote_pair", "\""); //$NON-NLS-1$ //$NON-NLS-2$

                           replacement = _g558._g563(replacement, insideTagCSharpCodeStartIndex, 1 + insideTagCSharpCodeEndIndex - insideTagCSharpCodeStartIndex, csharpCode);
                        }
                     }
                  }

                  StringHelper.ConvertLineCommentCommandInLiteralsToMarker(ref replacement);

                  int outputLength = output.Length;

                  output = _g558._g563(output, lessThanIndex, 1 + greaterThanIndex - lessThanIndex, "System.Xml.Linq.XElement.Parse(" + replacement + ")"); //$NON-NLS-1$ //$NON-NLS-2$

                  // Resumes at the inserted call's final ')': greaterThanIndex plus the growth in
                  // length, so the next search starts after the new text.
                  lessThanIndex = greaterThanIndex + (output.Length - outputLength);
               }
            }
         }
      }
      finally
      {
         XmlCommentHelper.ReturnFromCode(ref output);

         // The pair marker is replaced first, since Xml_temp_quote is a prefix of
         // Xml_temp_quote_pair and the other order would leave stray "_pair" text.
         if (!convertQuotes)
         {
            output = output.Replace("Xml_temp_quote_pair", "\"\""); //$NON-NLS-1$ //$NON-NLS-2$
            output = output.Replace("Xml_temp_quote", "\""); //$NON-NLS-1$ //$NON-NLS-2$
         }
      }
   }

   /// <summary>
   /// Switches a generated XElement.Parse to XDocument.Parse when the target is an XDocument. That
   /// holds when the left side of "= System.Xml.Linq.XElement.Parse" passes _g1208._g1279 and
   /// declares that type, or when the line returns such a call and CSharpDeclaration names
   /// XDocument.
   /// </summary>
   public static void _g3297(ref string output, string CSharpDeclaration)
   {
      // Without both '.' and '(' there is no Parse call to switch.
      if (output.IndexOf('.') == -1 || output.IndexOf('(') == -1)
         return;

      int equalsPosition = _g1575._g1614(output, "= System.Xml.Linq.XElement.Parse", 0, false); //$NON-NLS-1$
      if (equalsPosition > -1)
      {
         string left = output.Substring(0, equalsPosition).TrimEnd();
         if (_g1208._g1279(left))
         {
            string type = DeclarationParser.GetDeclaredType(left, false);
            if (type == "System.Xml.Linq.XDocument" || type == "XDocument") //$NON-NLS-1$ //$NON-NLS-2$
            {
               output = _g1575._g1608(output, "System.Xml.Linq.XElement.Parse(", "System.Xml.Linq.XDocument.Parse(", false, false); //$NON-NLS-1$ //$NON-NLS-2$
               return;
            }
         }
      }
      if (CSharpDeclaration.Length > 0 && _g1575.Copyright_LorriVik_g1591(output, 0, "return System.Xml.Linq.XElement.Parse(", true, true)) //$NON-NLS-1$
      {
         if (CSharpDeclaration == "System.Xml.Linq.XDocument" || CSharpDeclaration == "XDocument") //$NON-NLS-1$ //$NON-NLS-2$
            output = _g1575._g1608(output, "System.Xml.Linq.XElement.Parse(", "System.Xml.Linq.XDocument.Parse(", false, false); //$NON-NLS-1$ //$NON-NLS-2$
      }
   }

   /// <summary>
   /// Puts the CDATA literals stored by _g3294 back in place of their keys and removes each used
   /// entry from the shared dictionary; empty output returns at once.
   /// </summary>
   public static void ReturnContentsOfCDATASections(ref string output)
   {
      if (output.Length == 0)
         return;

      int markerIndex = -1;
      while ((markerIndex = _g558._g569(output, XMLVerbatim, markerIndex + 1)) > -1)
      {
         if (AppCore._g43)
            return;

         // The key ends at the next 'x', which is its own trailing x, since neither the prefix nor
         // the counter digits contain one.
         int xIndex = output.IndexOf('x', markerIndex);

         if (xIndex > -1)
         {
            string key = output.Substring(markerIndex, xIndex - markerIndex + 1);

            // A key not in the dictionary stays in place and the search moves on.
            if (theArrayOfStringDictionary.ContainsKey(key))
            {
               int afterMarkerIndex = markerIndex + key.Length;

               // A following ".Value" is dropped, since the restored text is itself a string
               // literal.
               if (_g1575.Copyright_LorriVik_g1591(output, afterMarkerIndex, ".Value", false, true)) //$NON-NLS-1$
               {
                  output = output.Remove(afterMarkerIndex, ".Value".Length); //$NON-NLS-1$
               }

               // After '>' the key sits inside a string, so the literal goes in as " + literal + "
               // to close and reopen it; elsewhere it replaces the key directly.
               if (_g1575._g1632(output, markerIndex - 1) == '>')
                  // then it is not at the beginning of an argument list
                  output = _g558._g563(output, markerIndex, afterMarkerIndex - markerIndex, "\" + " + theArrayOfStringDictionary[key] + " + \""); //$NON-NLS-1$ //$NON-NLS-2$
               else
                  output = _g558._g563(output, markerIndex, afterMarkerIndex - markerIndex, theArrayOfStringDictionary[key]);

               theArrayOfStringDictionary.Remove(key);
            }
         }
      }
   }

   /// <summary>
   /// Counter behind the key numbers; it is incremented before use, so the first key is
   /// XML_Verbatim1x.
   /// </summary>
   private static int tempX = 0;
   /// <summary>
   /// Static store shared by _g3294 and ReturnContentsOfCDATASections, mapping each generated key
   /// to its verbatim literal until the literal is restored.
   /// </summary>
   private static readonly System.Collections.Generic.Dictionary<string, string> theArrayOfStringDictionary = new System.Collections.Generic.Dictionary<string, string>();
}
