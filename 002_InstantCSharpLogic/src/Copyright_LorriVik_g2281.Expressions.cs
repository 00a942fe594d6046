/*
 * Rewrites one source line in place, with each private method handling one construct: object
 * creation with "new", the keyword held in _g1687._g1805 followed by braces, "From" brace lists,
 * bare brace lists, event attach and detach statements, NameOf, comparisons against string
 * literals, if and else-if headers, some member-name casings, division and Await. Most methods run
 * a loop that searches for a token from one past the previous hit, checks the text around it,
 * splices replacement text in, and searches again in the edited line. Because inserts lengthen the
 * line, indices taken before an edit are either recomputed by a new search or shifted by the
 * inserted length. Nearly every loop returns early once AppCore._g43 is true; the Await loop does
 * not check it. The "From" method alone also inserts lines into the caller's list and moves the
 * caller's line index past them, and the if and else-if methods call _g2392 before wrapping their
 * condition in parentheses.
 */
using System;
using System.Collections.Generic;

internal sealed partial class Copyright_LorriVik_g2281
{
  /// <summary>
  /// For each "new" keyword it reads the type name and may add "()" where no argument list follows.
  /// It then handles a "From" list, a brace initializer or a one-argument List, and writes back the
  /// type converted by _g1989. Occurrences followed by the _g1687._g1805 keyword are skipped here.
  /// </summary>
  private void Copyright_LorriVik_g2381(ref string line)
  {
    // Both IndexOf checks gate the replacement, so "){}" becomes ") {}" only on lines holding both
    // characters.
    if (line.IndexOf(')') > -1 && line.IndexOf('{') > -1)
      line = _g1575._g1608(line, "){}", ") {}", true, true);

    // newIndex starts at -1 so the first search begins at 0, and each later search starts one past
    // the last hit even after text was inserted.
    int newIndex;
    newIndex = -1;
    while ((newIndex = _g1575._g1617(line, "new", newIndex + 1, true)) > -1)
    {
      // Stops the whole method, leaving any remaining occurrences unchanged.
      if (AppCore._g43)
        return;

      // "new" counts only when it ends the line or is followed by a space, so "new(" and
      // "newValue" are passed over.
      if (newIndex + "new".Length >= line.Length || line[newIndex + "new".Length] == ' ')
      {
        // The trimmed text before "new" is given to _g679._g683, and the occurrence is skipped
        // when that returns true.
        if (!_g679._g683(line.Substring(0, newIndex).Trim()))
        {
          String firstWord;
          // Reads the word that starts after "new " and one space, which is taken as the type
          // name.
          firstWord = _g798._g808(line, newIndex + "new ".Length);
          // A "new" followed directly by the _g1687._g1805 keyword is left as it is.
          if (!(firstWord == _g1687._g1805))
          {
            String typeName;
            typeName = firstWord;
            // Naming HelperClasses.ThreadSafeObjectProviderClassName registers
            // _g2173.ThreadSafeObjectProvider with HelperClassRegistry.
            if (typeName == HelperClasses.ThreadSafeObjectProviderClassName)
              HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.ThreadSafeObjectProvider);

            int afterTypeIndex;
            // Assumes exactly one space after "new"; for "x = new Foo(1)", newIndex is 4, so
            // afterTypeIndex is 4 + 4 + 3 = 11, the '(' position.
            afterTypeIndex = newIndex + "new ".Length + typeName.Length;

            // When an argument list follows, its closing paren is found and the occurrence is
            // skipped if the _g1687._g1805 keyword comes next. Without a list, the same skip
            // applies when the keyword follows the type after one space.
            if (afterTypeIndex < line.Length && _g1575._g1630(line, afterTypeIndex) == '(')
            {
              int openParen, closeParen;
              openParen = line.IndexOf('(', newIndex);
              closeParen = _g290.ElvaLin_g311(line, openParen);
              if (closeParen > -1 && _g798._g808(line, closeParen + 1) == _g1687._g1805)
                continue;
            }
            else if (_g1575.Copyright_LorriVik_g1591(line, newIndex, "new " + typeName + " " + _g1687._g1805, false, true))
              continue;

            // The type counts as generic either with '<' right after its name or with "(Of "
            // there.
            bool hasAngleGenerics, isGeneric;
            String genericArgs;

            hasAngleGenerics = afterTypeIndex < line.Length && _g1575._g1630(line, afterTypeIndex) == '<';
            // Stays empty for non-generic types; it is filled either by GenericTypeOfUtil for the
            // "(Of " form or from the angle brackets below.
            genericArgs = "";
            if (hasAngleGenerics)
              isGeneric = true;
            else
              isGeneric = afterTypeIndex < line.Length && _g1575.Copyright_LorriVik_g1591(line, afterTypeIndex, "(Of ", true, true);

            if (isGeneric)
            {
              // Only the "(Of " form goes through GenericTypeOfUtil, which edits the line and
              // returns the type arguments; the next block then looks for '<' after newIndex in
              // either form.
              if (!hasAngleGenerics)
              {
                GenericTypeOfUtil.Copyright_LorriVik_g2171(ref line, out genericArgs, false, newIndex, -1);
              }
            }

            char nextChar;
            int nextCharIndex;
            if (isGeneric)
            {
              int genericStart, genericEnd;
              // The generic block searches for '<' from newIndex and finds its partner with
              // _g290._g313.
              genericStart = _g1575._g1614(line, '<', newIndex);
              genericEnd = _g290._g313(line, genericStart);
              // With no matching close, the method returns at once instead of moving to the next
              // "new".
              if (genericEnd > -1)
              {
                // nextChar is the character just after the closing angle bracket.
                nextCharIndex = genericEnd + 1;
                nextChar = _g1575._g1630(line, nextCharIndex);
                // The arguments keep their brackets: with '<' at 12 and '>' at 16, Substring(12,
                // 5) yields "<int>".
                if (hasAngleGenerics)
                  genericArgs = line.Substring(genericStart, 1 + genericEnd - genericStart);
              }
              else
                return;
            }
            else
            {
              // For a non-generic type, the character straight after the name decides the case.
              nextCharIndex = afterTypeIndex;
              nextChar = _g1575._g1630(line, nextCharIndex);
            }

            String convertedType;
            // Computed from the original name, but written into the line only when nextChar ends
            // up as '('.
            convertedType = _g1989.Copyright_LorriVik_g2001(typeName);
            // '(' and '[' already follow the type and are left alone; every other case tries to
            // supply an empty argument list.
            switch (nextChar)
            {
              case '(':
              case '[':
                break;

              default:
                // When "From" follows the type, "()" is inserted before it, so the argument-list
                // step below sees a list and then the "From" text after it.
                if (_g1575.Copyright_LorriVik_g1591(line, nextCharIndex, "From", true, false))
                {
                  line = line.Insert(nextCharIndex, "()");
                  nextChar = '(';
                }
                else if (isGeneric || nextChar == '<')
                {
                  // A generic type without arguments: the angle pair is found again from newIndex,
                  // because "()" inserts change no index before it.
                  int angleStart;
                  angleStart = _g1575._g1614(line, '<', newIndex);

                  int angleEnd;
                  angleEnd = _g290._g313(line, angleStart);
                  if (angleEnd > -1)
                  {
                    // A type ending the line just gets "()" appended.
                    if (angleEnd == line.Length - 1)
                    {
                      line += "()";
                      nextChar = '(';
                    }
                    else
                    {
                      char afterAngle;
                      afterAngle = _g1575._g1630(line, angleEnd + 1);
                      // For a member access after the type arguments, the member text after the
                      // dot is read with _g1208._g1273 and "()" is placed after that member, not
                      // after '>'.
                      if (afterAngle == '.')
                      {
                        int dotIndex;
                        dotIndex = line.IndexOf('.', angleEnd + 1);

                        String memberText;
                        memberText = _g1208._g1273(line, dotIndex, ElvaLin_g1206.UnaryOps);

                        int memberEnd;
                        // memberEnd is the index just past the member text, found by searching
                        // from after the dot.
                        memberEnd = _g558._g569(line, memberText, dotIndex + 1) + memberText.Length;
                        if (memberEnd == line.Length)
                        {
                          // At end of line, "()" is appended only when the member text does not
                          // already end with "()" as judged by _g558._g567.
                          if (!_g558._g567(memberText, "()"))
                          {
                            line += "()";
                            nextChar = '(';
                          }
                        }
                        else if (_g1575._g1630(line, memberEnd) != '(')
                        {
                          line = line.Insert(memberEnd, "()");
                          nextChar = '(';
                        }
                      }
                      else if (afterAngle != '(')
                      {
                        // Any other character after '>' except '(' gets "()" inserted directly
                        // after the bracket.
                        line = line.Insert(angleEnd + 1, "()");
                        nextChar = '(';
                      }
                    }
                  }
                }
                else
                {
                  // A plain type followed by something other than '(', '[' or "From" gets "()" at
                  // nextCharIndex.
                  line = line.Insert(nextCharIndex, "()");
                  nextChar = '(';
                }
                break;
            }

            // nextChar is '(' whenever a list existed or "()" was inserted, and only then are the
            // initializer and the type name handled.
            if (nextChar == '(')
            {
              int argsStart, argsEnd;
              // The first '(' at or after the end of the type name, which for angle generics is
              // the one after '>'.
              argsStart = line.IndexOf('(', afterTypeIndex);
              argsEnd = _g3068.Copyright_LorriVik_g3126(line, argsStart);

              // Three cases follow the argument list: "From" with a brace list for generic types,
              // a '{' directly after it, or a List type with one argument.
              if (_g1575.Copyright_LorriVik_g1591(line, argsEnd + 1, "From", true, false))
              {
                if (isGeneric)
                {
                  // The brace list is rewritten only when '{' follows "From" and has a match.
                  int fromEnd;
                  fromEnd = _g1575._g1617(line, "From", argsEnd + 1, false) + "From".Length;
                  if (fromEnd < line.Length && _g1575._g1630(line, fromEnd) == '{')
                  {
                    int braceStart, braceEnd;
                    braceStart = line.IndexOf('{', fromEnd);
                    braceEnd = _g290._g295(line, braceStart);
                    if (braceEnd > -1)
                    {
                      IReadOnlyList<String> typeArgs;
                      // One type argument passes it with ListType, two pass the second with
                      // DictionaryType, and other counts leave the braces unchanged.
                      typeArgs = _g780._g788(genericArgs);
                      if (typeArgs.Count == 1)
                        _g2410._g2417(ref line, typeArgs[0], Copyright_LorriVik_g331.ListType, braceStart, ref braceEnd);
                      else if (typeArgs.Count == 2)
                        _g2410._g2417(ref line, typeArgs[1], Copyright_LorriVik_g331.DictionaryType, braceStart, ref braceEnd);
                    }
                  }
                }
              }
              else if (_g1575._g1630(line, argsEnd + 1) == '{')
              {
                String creationText, arraySuffix;
                // creationText spans from "new" to the closing paren; the array step may rewrite
                // it and returns a suffix that is appended.
                creationText = line.Substring(newIndex, 1 + argsEnd - newIndex);
                int originalLength;
                originalLength = creationText.Length;
                ArrayFunctions.ElvaLin_g2011(ref creationText, out arraySuffix, "");
                creationText += arraySuffix;
                // The old span is replaced by its original length, so any change in length from
                // the array step is absorbed here.
                line = _g558._g563(line, newIndex, originalLength, creationText);

                int initializerStart;
                // The brace is searched after the rewritten creation text, because its position
                // moved.
                initializerStart = line.IndexOf('{', newIndex + creationText.Length);
                // The brace contents go through _g2410._g2417 only when _g290.ElvaLin_g291 gives
                // non-blank text and the suffix has no "][" sequence; FixArrayInitialiser runs in
                // both cases.
                if (!string.IsNullOrWhiteSpace(_g290.ElvaLin_g291(line, initializerStart)) && _g558._g569(arraySuffix, "][") == -1)
                {
                  int initializerEnd;
                  initializerEnd = _g290._g295(line, initializerStart);
                  _g2410._g2417(ref line, convertedType, Copyright_LorriVik_g331.ArrayType, initializerStart, ref initializerEnd);
                }
                ArrayFunctions.FixArrayInitialiser(ref line, initializerStart);
              }
              else if (convertedType == "List" || convertedType == "System.Collections.Generic.List")
              {
                // A List built with one argument: if _g1442._g144 parses it with parsedType Array,
                // a prefix made from _g780._g795(genericArgs) plus "[]" in parentheses is put
                // before the argument.
                String argsText;
                argsText = _g290._g292(line, argsStart, argsEnd);
                if (argsText.Length > 0 && _g1575.Copyright_LorriVik_g1611(argsText, ',', false).Count == 1 && convertedType != "System.Array" && convertedType != "Array")
                {
                  String parsedType, parsedName, parsedExtra;
                  if (_g1442._g144(argsText, out parsedType, out parsedName, out parsedExtra, false, false))
                  {
                    if (parsedType == "System.Array" || parsedType == "Array")
                    {
                      // When _g1208._g1284 accepts the argument it is wrapped in parentheses
                      // first; the ")" goes in before the "(" so that argsStart stays valid.
                      if (_g1208._g1284(argsText))
                      {
                        line = line.Insert(argsEnd, ")");
                        line = line.Insert(argsStart + 1, "(");
                        argsEnd++;
                      }
                      line = line.Insert(argsStart + 1, "(" + _g780._g795(genericArgs) + "[])");
                    }
                  }
                }
              }

              // Replaces "new " plus the original type name, so text after the name, such as angle
              // arguments or the list, is kept.
              line = _g558._g563(line, newIndex, "new ".Length + typeName.Length, "new " + convertedType);
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// For each occurrence of the _g810._g847 keyword followed by a type and an argument list, the
  /// optional generic part is collected. The line is then handed to _g1208._g1267 and a _g2468
  /// creator for rewriting.
  /// </summary>
  private void _g2382(ref string line)
  {
    int keywordIndex;
    keywordIndex = -1;
    while ((keywordIndex = _g1575._g1617(line, _g810._g847, keywordIndex + 1, true)) > -1)
    {
      if (AppCore._g43)
        return;

      int afterKeyword;
      afterKeyword = keywordIndex + _g810._g847.Length;
      // Occurrences at the very end of the line, or followed by '(' or '=', are not processed.
      if (afterKeyword != line.Length)
      {
        char nextChar;
        nextChar = _g1575._g1630(line, afterKeyword);
        if (nextChar == '(' || nextChar == '=')
          continue;

        String typeName;
        // The type name is read one character past the keyword, which assumes a single separator.
        typeName = _g798._g808(line, afterKeyword + 1);
        if (typeName.Length > 0)
        {
          int firstParen;
          firstParen = line.IndexOf('(', keywordIndex);
          // Lines with no '(' after the keyword are skipped, since an argument list is required.
          if (firstParen != -1)
          {
            String genericPart; int argsText;
            int argsStart, afterTypeName;
            bool hasAngle;
            // afterTypeName is the index just past the type name, found by searching from after
            // the keyword.
            afterTypeName = _g558._g569(line, typeName, afterKeyword + 1) + typeName.Length;
            hasAngle = _g1575._g1630(line, afterTypeName) == '<';
            if (hasAngle)
            {
              int angleStart, angleEnd;
              angleStart = line.IndexOf('<', afterTypeName);
              angleEnd = _g290._g313(line, angleStart);
              // The angle form needs '(' immediately after '>'; otherwise this occurrence is
              // skipped.
              if (_g1575._g1630(line, angleEnd + 1) != '(')
                continue;
              argsStart = line.IndexOf('(', angleEnd + 1);
              genericPart = line.Substring(angleStart, 1 + angleEnd - angleStart);
            }
            else
            {
              genericPart = "";
              // Without angle brackets, '(' must follow the name; it opens either an "(Of " list
              // or the arguments themselves, in which case firstParen is used.
              if (_g1575._g1630(line, afterTypeName) != '(')
                continue;
              int ofStart;
              ofStart = line.IndexOf('(', afterTypeName);
              if (_g1575.Copyright_LorriVik_g1591(line, ofStart, "(Of ", false, true))
              {
                int ofEnd;
                ofEnd = _g290._g295(line, ofStart);
                // A missing close or one that ends the line stops the whole method, not just this
                // occurrence.
                if (ofEnd == -1 || ofEnd == line.Length - 1)
                  return;
                if (_g1575._g1630(line, ofEnd + 1) != '(')
                  continue;
                argsStart = line.IndexOf('(', ofEnd + 1);
                genericPart = line.Substring(ofStart, 1 + ofEnd - ofStart);
              }
              else
                argsStart = firstParen;
            }

            int argsEnd;
            // _g1208._g1267 may edit the line and indices and gives the argument values; only a
            // true result leads to the rewrite.
            if (_g1208._g1267(ref line, ref keywordIndex, ref argsStart, out argsText, out argsEnd))
            {
              _g2468 creator;
              // The creator gets the type converted by _g1989 and the generic part, which is ""
              // for non-generic types; rewriting starts right after the arguments.
              creator = new _g2468(_g1989.Copyright_LorriVik_g2001(typeName), genericPart, "", false, new _g492(), false);
              int position;
              position = argsEnd + 1;
              bool handled;
              _g2468._g2512(creator, ref line, ref argsText, ref position, out handled);
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// For the _g1687._g1805 keyword followed by '{', it strips "Key " and leading dots from each
  /// comma-separated member and inlines references to members set earlier. It rewrites the brace
  /// contents and then removes the keyword itself.
  /// </summary>
  private void _g2383(ref string line)
  {
    int withIndex;
    withIndex = -1;
    while ((withIndex = _g1575._g1617(line, _g1687._g1805, withIndex + 1, true)) > -1)
    {
      if (AppCore._g43)
        return;

      if (_g1575._g1630(line, withIndex + _g1687._g1805.Length) == '{')
      {
        // A single space between the keyword and '{' is removed, so the brace sits right after the
        // keyword.
        if (withIndex + _g1687._g1805.Length < line.Length && line[withIndex + _g1687._g1805.Length] == ' ')
          line = line.Remove(withIndex + _g1687._g1805.Length, 1);

        bool isNewExpression;
        // Records whether the word just before the keyword is "new", which governs the notice
        // issued at the end.
        if (_g798._g804(line, withIndex - 1) == "new")
          isNewExpression = true;
        else
          isNewExpression = false;

        int braceStart, braceEnd;
        braceStart = line.IndexOf('{', withIndex);
        braceEnd = _g290._g295(line, braceStart);
        // With no matching brace, or empty braces, only the keyword removal below takes place.
        if (braceEnd > -1)
        {
          String initializerText;
          initializerText = _g290._g292(line, braceStart, braceEnd);
          if (initializerText.Length > 0)
          {
            IDictionary<String, String> assignedMembers;
            String convertedText;
            bool hasMutableField;
            assignedMembers = new Dictionary<String, String>();
            convertedText = "";
            hasMutableField = false;

            IList<String> parts;
            // The initializer is split on commas by _g1575, and each part is rebuilt and joined
            // again with ", ".
            parts = _g1575.Copyright_LorriVik_g1611(initializerText, ',', false);
            for (int partIndex = 0; partIndex < parts.Count; partIndex++)
            {
              parts[partIndex] = parts[partIndex].Trim();

              bool isKey;
              // A "Key " prefix is dropped and marks the member; a dotted member without it sets
              // hasMutableField.
              if (_g558._g565(parts[partIndex], "Key "))
              {
                parts[partIndex] = parts[partIndex].Substring("Key ".Length);
                isKey = true;
              }
              else
                isKey = false;

              if (parts[partIndex].StartsWith('.'))
              {
                parts[partIndex] = parts[partIndex].TrimStart('.', ' ');
                if (!isKey)
                  hasMutableField = true;
                int equalsIndex;
                equalsIndex = parts[partIndex].IndexOf('=');
                // Parts without '=' are kept as written and are not recorded as members.
                if (equalsIndex > -1)
                {
                  String memberName, memberValue;
                  memberName = parts[partIndex].Substring(0, equalsIndex).Trim();
                  memberValue = parts[partIndex].Substring(equalsIndex + 1).Trim();
                  // Each ".name" of an earlier member inside the value is replaced by that
                  // member's value: ".A = 1, .B = .A + 1" becomes "A = 1, B = 1 + 1".
                  foreach (String previousMember in assignedMembers.Keys)
                  {
                    int referenceIndex = -1;
                    while ((referenceIndex = _g1575._g1614(memberValue, "." + previousMember, referenceIndex + 1, true)) > -1)
                    {
                      if (AppCore._g43)
                        return;

                      // References inside nested curly braces, or preceded by a character accepted
                      // by _g798._g800 or by ')', are left alone.
                      if (!_g290._g302(memberValue, referenceIndex, _g288.Curly))
                      {
                        if (referenceIndex == 0 || !_g798._g800(memberValue[referenceIndex - 1]) && memberValue[referenceIndex - 1] != ')')
                        {
                          memberValue = _g558._g563(memberValue, referenceIndex, ("." + previousMember).Length, assignedMembers[previousMember]);
                          // Skips past the substituted text so that a value containing ".name" is
                          // not rescanned.
                          referenceIndex += assignedMembers[previousMember].Length;
                        }
                      }
                    }
                  }
                  parts[partIndex] = memberName + " = " + memberValue;
                  // Dictionary.Add throws on a second assignment to the same member name.
                  assignedMembers.Add(memberName, memberValue);
                }
              }

              if (partIndex > 0)
                convertedText += ", ";
              convertedText += parts[partIndex];
            }

            // Only a "new" expression with at least one non-Key member passes
            // EveryFieldInCSharpAnonymousTypeInitializerIsImmutable to _g908.
            if (hasMutableField && isNewExpression)
              Copyright_LorriVik_g886._g908(_g367.EveryFieldInCSharpAnonymousTypeInitializerIsImmutable);

            // Replaces only the text between the braces, keeping the braces themselves.
            line = _g558._g563(line, braceStart + 1, braceEnd - braceStart - 1, convertedText);
          }
        }

        // The keyword is removed after the contents are replaced, so braceStart and braceEnd still
        // point at the right text during the replacement.
        line = line.Remove(withIndex, _g1687._g1805.Length);
      }
    }
  }

  /// <summary>
  /// Turns "new List&lt;T&gt; From {{...}}" into separate Add calls, either in a generated
  /// initializer method when methodName is given or in statements inserted after the current line.
  /// lineIndex ends on the last inserted line.
  /// </summary>
  private void _g2384(ref string line, List<String> lines, ref int lineIndex, String methodName)
  {
    int fromIndex;
    fromIndex = -1;
    while ((fromIndex = _g1575._g1617(line, "From", fromIndex + 1, false)) > -1)
    {
      if (AppCore._g43)
        return;

      if (_g1575._g1630(line, fromIndex + "From".Length) == '{')
      {
        // One space after "From" is removed and then "From" itself, so the brace moves to
        // fromIndex.
        if (fromIndex + "From".Length < line.Length && line[fromIndex + "From".Length] == ' ')
          line = line.Remove(fromIndex + "From".Length, 1);
        line = line.Remove(fromIndex, "From".Length);

        // Continues only when the text before the old "From" ends in '>' by the _g1575 backward
        // check, or in ">()" after _g558._g562.
        if (_g1575._g1632(line, fromIndex - 1) == '>' || _g558._g567(_g558._g562(line.Substring(0, fromIndex)), ">()"))
        {
          int closeAngle;
          closeAngle = line.LastIndexOf('>', fromIndex);

          int openAngle;
          // The opening '<' partner of the last '>' before fromIndex must exist, and "new List" or
          // its full namespace form must end just before it.
          openAngle = _g290._g314(line, closeAngle);
          if (openAngle > -1)
          {
            if (_g1575._g1592(line, openAngle - 1, "new List", true, true) || _g1575._g1592(line, openAngle - 1, "new System.Collections.Generic.List", true, true))
            {
              int braceStart;
              braceStart = line.IndexOf('{', fromIndex);
              // Requires a second '{' right after the first, so each item is a brace group.
              if (_g1575._g1630(line, braceStart + 1) == '{')
              {
                String itemsText;
                IList<String> items;
                itemsText = _g290._g292(line, braceStart);
                items = new List<String>();
                if (itemsText.Length > 0)
                {
                  IList<String> parts;
                  parts = _g1575.Copyright_LorriVik_g1611(itemsText, ',', false);
                  for (int partIndex = 0; partIndex < parts.Count; partIndex++)
                    items.Add(_g290._g292(parts[partIndex].Trim(), 0));
                }

                int braceEnd;
                braceEnd = _g290._g295(line, braceStart);
                if (braceEnd > -1)
                {
                  String indentation, memberIndentation, listName;
                  indentation = _g1575.Copyright_LorriVik_g1586(line);
                  memberIndentation = indentation;
                  // When _g2318 is set, _g1650._g1665 text is removed from the indentation used
                  // for the inserted lines.
                  if (_g2318)
                    memberIndentation = _g1575._g1608(memberIndentation, _g1650._g1665, "", false, true);

                  int newIndex;
                  // newIndex is where _g558._g574 finds "new" from openAngle, and the span from it
                  // to the closing brace is replaced later.
                  newIndex = _g558._g574(line, "new", openAngle);

                  String elementType;
                  elementType = _g290._g292(line, openAngle);
                  listName = _g1650._g1678;
                  if (methodName.Length > 0)
                  {
                    String initializerName;
                    initializerName = methodName + "Initializer";
                    // The whole creation expression is replaced by a call-free name built from
                    // methodName, and the method that builds the list is inserted after it.
                    line = _g558._g563(line, newIndex, 1 + braceEnd - newIndex, initializerName);

                    // lineIndex is advanced before each insert, so lines keep their order and the
                    // caller resumes after the last one.
                    lineIndex = lineIndex + 1;
                    lines.Insert(lineIndex, memberIndentation + _g1687._g1780 + " Shared " + _g1687._g349 + " " + initializerName + "() As List(Of " + elementType + ")");
                    lineIndex = lineIndex + 1;
                    lines.Insert(lineIndex, memberIndentation + _g1650._g1665 + _g1687._g1748);
                    lineIndex = lineIndex + 1;
                    lines.Insert(lineIndex, memberIndentation + _g1650._g1665 + _g1650._g1665 + _g1687._g1704 + " " + listName + " As List(Of " + elementType + ") = new List(Of " + elementType + ")()");

                    foreach (String item in items)
                    {
                      lineIndex = lineIndex + 1;
                      lines.Insert(lineIndex, memberIndentation + _g1650._g1665 + _g1650._g1665 + listName + ".Add(" + item + ")");
                    }
                    lineIndex = lineIndex + 1;
                    lines.Insert(lineIndex, memberIndentation + _g1650._g1665 + _g1650._g1665 + "return " + listName);
                    lineIndex = lineIndex + 1;
                    lines.Insert(lineIndex, memberIndentation + _g1650._g1665 + _g1687._g1715);
                    lineIndex = lineIndex + 1;
                    lines.Insert(lineIndex, memberIndentation + _g1687.Copyright_LorriVik_g1721);
                  }
                  else
                  {
                    // Without a method name, the Adds are inserted first, then the original
                    // statement using listName. The current line itself becomes the list
                    // declaration, so it runs before both.
                    String addedLine;
                    foreach (String item in items)
                    {
                      lineIndex = lineIndex + 1;
                      lines.Insert(lineIndex, memberIndentation + listName + ".Add(" + item + ")");
                    }

                    addedLine = line;
                    addedLine = _g558._g563(addedLine, newIndex, 1 + braceEnd - newIndex, listName);
                    addedLine = memberIndentation + addedLine.TrimStart();
                    lineIndex = lineIndex + 1;
                    lines.Insert(lineIndex, addedLine);
                    line = indentation + "List<" + elementType + "> " + listName + " = new List<" + elementType + ">();";
                  }
                }
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Puts "new[] " before each brace list that starts an expression, or "new double[] " / "new
  /// float[] " when the target is Double or Float and an element passes _g962._g967.
  /// </summary>
  private void _g2385(ref String line, bool isDeclaration)
  {
    int braceStart;
    braceStart = -1;
    while ((braceStart = _g1575._g1614(line, '{', braceStart + 1)) >= 0)
    {
      if (AppCore._g43)
        return;

      int braceEnd;
      braceEnd = _g290._g295(line, braceStart);
      // An unmatched brace stops the method, since no later brace can be paired reliably.
      if (braceEnd == -1)
        return;

      // Skips braces nested in another curly pair, braces inside square brackets when any '['
      // exists, and braces with only whitespace before them.
      if (!_g290._g302(line, braceStart, _g288.Curly)
          && (line.IndexOf('[') == -1 || !_g290._g302(line, braceStart, _g288.Square))
          && !line.AsSpan().Slice(0, braceStart).IsWhiteSpace())
      {
        String contents = _g290._g292(line, braceStart, braceEnd);
        // Empty lists, and braces after ']', "From" or the _g1687._g1805 keyword, are left for the
        // other rewrites.
        if (contents.Length > 0
            && !(braceStart > 0 && _g1575._g1632(line, braceStart - 1) == ']')
            && !_g1575._g1592(line, braceStart - 1, "From", true, false)
            && !_g1575._g1592(line, braceStart - 1, _g1687._g1805, true, true))
        {
          char previousChar = _g1575._g1632(line, braceStart - 1);
          // In a declaration ending in "= {...}", a '[' before the '=' is taken to mean an array
          // type already exists, and the brace is skipped.
          if (isDeclaration && previousChar == '=' && braceEnd + 1 == line.Length)
          {
            int equalsIndex;
            equalsIndex = line.LastIndexOf('=', braceStart - 1);
            if (line.LastIndexOf('[', equalsIndex - 1) > -1)
              continue;
          }

          if (braceEnd + 1 < line.Length && _g1575._g1630(line, braceEnd + 1) == '(')
          {
            int parenIndex;
            parenIndex = line.IndexOf('(', braceEnd + 1);
            // A '(' after the closing brace is passed to ArrayFunctions._g2012 before the prefix
            // is added.
            ArrayFunctions._g2012(ref line, parenIndex);
          }

          if (previousChar == '=')
          {
            int assignIndex;
            assignIndex = line.LastIndexOf('=', braceStart - 1);

            String target;
            target = _g1208._g1272(line, assignIndex, ElvaLin_g1206.None);
            if (target.Length > 0)
            {
              _g335 targetType;
              targetType = _g1442._g1513(target);
              // Only an assignment target typed Double or Float by _g1442._g1513 is checked for
              // elements passing _g962._g967.
              if (targetType == _g335.Double || targetType == _g335.Float)
              {
                bool needsExplicitType;
                needsExplicitType = false;

                IList<String> elements;
                elements = _g1575.Copyright_LorriVik_g1611(contents, ',', false);

                foreach (String element in elements)
                {
                  if (_g962._g967(element))
                  {
                    needsExplicitType = true;
                    break;
                  }
                }

                if (needsExplicitType)
                {
                  String arrayPrefix;
                  arrayPrefix = "new " + _g1442._g1509(targetType) + "[] ";
                  line = line.Insert(braceStart, arrayPrefix);
                  // braceStart is moved past the inserted text, so the next search starts inside
                  // this list and nested braces there are rejected by the curly check.
                  braceStart += arrayPrefix.Length;
                  continue;
                }
              }
            }
          }

          // "x = {1, 2}" becomes "x = new[] {1, 2}".
          line = line.Insert(braceStart, "new[] ");
          braceStart += "new[] ".Length;
        }
      }
    }
  }

  /// <summary>
  /// Rewrites an event statement, keyword then event then comma then handler, into "event +=
  /// handler", or "-=" when keyword is not _g1687._g1688, and drops _g1687._g1689 text. It returns
  /// false when no event name or comma is found.
  /// </summary>
  private bool Copyright_LorriVik_g2386(ref string line, String keyword, int keywordIndex)
  {
    int searchStart;
    searchStart = keywordIndex + keyword.Length - 1;

    String eventName;
    eventName = _g1208._g1273(line, searchStart, ElvaLin_g1206.None);
    if (eventName.Length == 0)
      return false;

    int eventEnd;
    eventEnd = _g558._g569(line, eventName, searchStart) + eventName.Length;

    int commaIndex;
    commaIndex = line.IndexOf(',', eventEnd);
    // Without a comma after the event name the line is left untouched and false is returned.
    if (commaIndex == -1)
      return false;

    bool isNewHandler;
    // Decides before editing whether the handler text after the comma starts with "new ".
    isNewHandler = _g558._g565(_g1208._g1273(line, commaIndex, ElvaLin_g1206.None).Trim(), "new ");

    if (commaIndex + 1 < line.Length && line[commaIndex + 1] == ' ')
      line = line.Remove(commaIndex + 1, 1);

    // Removing the keyword and one following space leaves the event expression at keywordIndex.
    line = line.Remove(keywordIndex, keyword.Length);
    if (line[keywordIndex] == ' ')
      line = line.Remove(keywordIndex, 1);

    // A "new" handler only needs ",new " turned into " += new " or " -= new ".
    if (isNewHandler)
    {
      if (keyword == _g1687._g1688)
        line = _g1575._g1608(line, ",new ", " += new ", false, true);
      else
        line = _g1575._g1608(line, ",new ", " -= new ", false, true);
    }
    else
    {
      String eventMember, operatorText;
      String eventExpression;
      int dotIndex;
      // The event expression is read again from keywordIndex - 1 after the keyword was removed;
      // the part after its last dot is the event member.
      eventExpression = _g1208._g1273(line, keywordIndex - 1, ElvaLin_g1206.None).Trim();
      dotIndex = eventExpression.LastIndexOf('.');
      if (dotIndex > -1)
        eventMember = eventExpression.Substring(dotIndex + 1);
      else
        eventMember = eventExpression;

      if (keyword == _g1687._g1688)
        operatorText = " += ";
      else
        operatorText = " -= ";

      int addressOfIndex;
      addressOfIndex = _g1575._g1617(line, _g1687._g1689 + " ", 0, true);

      int separatorIndex;
      // The separator is the last comma before the _g1689 word when one exists, or else the first
      // comma after the event name.
      if (addressOfIndex > -1)
        separatorIndex = line.LastIndexOf(',', addressOfIndex);
      else
      {
        eventEnd = _g558._g569(line, eventName.Trim(), keywordIndex) + eventName.Trim().Length;
        separatorIndex = line.IndexOf(',', eventEnd);
      }

      String handlerName;
      if (addressOfIndex > -1)
      {
        String handlerType;
        handlerType = "";

        handlerName = _g798._g808(line, addressOfIndex + _g1687._g1689.Length + 1);

        // With keyword text K and _g1689 text A, "K obj.Click, A OnClick" becomes "obj.Click += A
        // OnClick", and the last step then removes "A ".
        if (handlerName == "new")
          line = _g558._g563(line, separatorIndex, 1, operatorText);
        else if (_g558.Copyright_LorriVik_g561(eventMember, "Shutdown") && _g1575._g1592(handlerName, handlerName.Length - 1, "AutoSaveSettings", false, false) && _g558.Copyright_LorriVik_g561(_g2744._g2018.Copyright_LorriVik_g1076(), "Settings"))
          handlerType = "Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler";
        else
          line = _g558._g563(line, separatorIndex, 1, operatorText);

        // The Shutdown case with an AutoSaveSettings handler, when _g1076 on _g2744._g2018 matches
        // "Settings", wraps the handler in "new ShutdownEventHandler(" and closes it at the end of
        // the line.
        if (handlerType.Length > 0)
        {
          line = _g558._g563(line, separatorIndex, 1, operatorText + "new " + handlerType + "(");
          line += ")";
        }
      }
      else
        line = _g558._g563(line, separatorIndex, 1, operatorText);
    }

    line = _g1575._g1608(line, _g1687._g1689 + " ", "", false, true);

    return true;
  }

  /// <summary>
  /// Lowercases "NameOf" into "nameof" when it has a single argument in parentheses and none of the
  /// three _g2820._g2018 checks claims the name.
  /// </summary>
  private void _g2387(ref string line)
  {
    int nameOfIndex;
    nameOfIndex = -1;
    while ((nameOfIndex = _g1575._g1617(line, "NameOf", nameOfIndex + 1, true)) > -1)
    {
      if (AppCore._g43)
        return;

      if (_g1575._g1630(line, nameOfIndex + "NameOf".Length) == '(')
      {
        int openParen;
        openParen = line.IndexOf('(', nameOfIndex);

        int closeParen;
        closeParen = _g290._g295(line, openParen);
        if (closeParen > -1)
        {
          String argument;
          argument = _g290._g292(line, openParen, closeParen);
          if (argument.Length > 0 && _g1575.Copyright_LorriVik_g1611(argument, ',', false).Count == 1)
          {
            if (!_g2820._g2018._g1173("NameOf") && !_g2820._g2018._g1155("NameOf") && !_g2820._g2018.Copyright_LorriVik_g1161("NameOf"))
              line = _g558._g563(line, nameOfIndex, "NameOf".Length, "nameof");
          }
        }
      }
    }
  }

  /// <summary>
  /// Rewrites "operand op \"literal\"" into a string.Equals or string.Compare call with
  /// OrdinalIgnoreCase for each operator in _g2388, so "name == \"abc\"" becomes
  /// string.Equals(name, "abc", ...).
  /// </summary>
  private void _g2389(ref string line)
  {
    // Lines without a double quote cannot contain a literal and are returned unchanged.
    if (line.IndexOf('"') == -1)
      return;

    for (int operatorIndex = 0; operatorIndex < _g2388.Count; operatorIndex++)
    {
      String comparisonOperator;
      comparisonOperator = _g2388[operatorIndex];

      int matchIndex;
      matchIndex = -1;
      while ((matchIndex = _g1575._g1614(line, comparisonOperator + " \"", matchIndex + 1, true)) > -1)
      {
        if (AppCore._g43)
          return;

        String leftOperand;
        leftOperand = _g1208._g1272(line, matchIndex, ElvaLin_g1206.None);
        if (leftOperand.Length > 0)
        {
          int quoteStart;
          quoteStart = line.IndexOf('"', matchIndex);
          int quoteEnd;
          quoteEnd = _g1575.Copyright_LorriVik_g1606(line, quoteStart);
          if (quoteEnd > -1)
          {
            // A literal followed by '.' is a member access on the string and is not rewritten.
            if (quoteEnd + 1 >= line.Length || _g1575._g1630(line, quoteEnd + 1) != '.')
            {
              int leftStart;
              // leftStart is where _g558._g574 finds the untrimmed operand searching back from the
              // operator, so the replacement covers the operand through the closing quote.
              leftStart = _g558._g574(line, leftOperand, matchIndex - 1);

              String literal;
              literal = line.Substring(quoteStart, 1 + quoteEnd - quoteStart);

              // When _g2723 is set the left operand first goes through _g2724; otherwise the
              // trimmed text is used as is.
              if (Options.Copyright_LorriVik_g2561._g2723)
              {
                String convertedOperand;
                convertedOperand = Options.Copyright_LorriVik_g2561._g2724(leftOperand.Trim(), false);

                if (comparisonOperator == "==")
                  line = _g558._g563(line, leftStart, 1 + quoteEnd - leftStart, "string.Equals(" + convertedOperand + ", " + literal + ", System.StringComparison.OrdinalIgnoreCase)");
                else if (comparisonOperator == "!=")
                  line = _g558._g563(line, leftStart, 1 + quoteEnd - leftStart, "! string.Equals(" + convertedOperand + ", " + literal + ", System.StringComparison.OrdinalIgnoreCase)");
                else
                  line = _g558._g563(line, leftStart, 1 + quoteEnd - leftStart, "string.Compare(" + convertedOperand + ", " + literal + ", System.StringComparison.OrdinalIgnoreCase) " + comparisonOperator + " 0");
              }
              else
              {
                if (comparisonOperator == "==")
                  line = _g558._g563(line, leftStart, 1 + quoteEnd - leftStart, "string.Equals(" + leftOperand.Trim() + ", " + literal + ", System.StringComparison.OrdinalIgnoreCase)");
                else if (comparisonOperator == "!=")
                  line = _g558._g563(line, leftStart, 1 + quoteEnd - leftStart, "! string.Equals(" + leftOperand.Trim() + ", " + literal + ", System.StringComparison.OrdinalIgnoreCase)");
                else
                  line = _g558._g563(line, leftStart, 1 + quoteEnd - leftStart, "string.Compare(" + leftOperand.Trim() + ", " + literal + ", System.StringComparison.OrdinalIgnoreCase) " + comparisonOperator + " 0");
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Turns a header starting with _g1687._g1750 into "if (condition)", after _g2392 strips the
  /// trailing keyword.
  /// </summary>
  private void _g2390(ref String line)
  {
    _g2392(ref line);

    // When _g1208._g1282 accepts the text after the keyword, only the keyword is replaced by "if"
    // and no parenthesis is added.
    if (_g1208._g1282(line.Trim().Substring(_g1687._g1750.Length).TrimStart()))
    {
      line = _g1575._g1608(line, _g1687._g1750, "if", false, true);
      return;
    }

    if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1750 + " ", true, true))
      line = _g1575._g1608(line, _g1687._g1750 + " ", "if (", false, true);
    else if (line.IndexOf('(') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1750 + "(", true, true))
      line = _g1575._g1608(line, _g1687._g1750, "if (", false, true);

    // Closes the parenthesis opened by either replacement above; with keyword K, "K x > 1" becomes
    // "if (x > 1)".
    line += ")";
  }

  /// <summary>
  /// Same rewrite as _g2390 with _g1687._g1709 and "else if", applied only when the line starts
  /// with that keyword.
  /// </summary>
  private void Copyright_LorriVik_g2391(ref String line)
  {
    _g2392(ref line);

    if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1709, true, true))
    {
      if (_g1208._g1282(line.Trim().Substring(_g1687._g1709.Length).TrimStart()))
      {
        line = _g1575._g1608(line, _g1687._g1709, "else if", false, true);
        return;
      }

      if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1709 + " ", true, true))
        line = _g1575._g1608(line, _g1687._g1709 + " ", "else if (", false, true);
      else if (line.IndexOf('(') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1709 + "(", true, true))
        line = _g1575._g1608(line, _g1687._g1709, "else if (", false, true);

      line += ")";
    }
  }

  private void _g2392(ref String line)
  {
    if (_g1575._g1592(line, line.Length - 1, " " + _g1687.Copyright_LorriVik_g1796, false, true))
      line = _g1575._g1608(line, " " + _g1687.Copyright_LorriVik_g1796, "", false, true);
    else if (line.IndexOf(')') > -1 && _g1575._g1592(line, line.Length - 1, ")" + _g1687.Copyright_LorriVik_g1796, false, true))
      line = _g1575._g1608(line, ")" + _g1687.Copyright_LorriVik_g1796, ")", false, true);
  }

  private void _g2393(ref string line)
  {
    // The four MDI renames run only when _g558._g570 finds "MDI" in the line, while the FromARGB
    // rename always runs.
    if (_g558._g570(line, "MDI") > -1)
    {
      line = _g1575._g1608(line, "MDIParent", "MdiParent", true, false);
      line = _g1575._g1608(line, "ActiveMDIChild", "ActiveMdiChild", true, false);
      line = _g1575._g1608(line, "MDIList", "MdiList", true, false);
      line = _g1575._g1608(line, "IsMDIContainer", "IsMdiContainer", true, false);
    }

    line = _g1575._g1608(line, "FromARGB", "FromArgb", true, false);
  }

  /// <summary>
  /// For each '/' between operands accepted by _g1442._g1490, adds ".0" or "F" to a literal divisor
  /// or casts it, so the division is not done in integers. Targets for which _g1442's _g1496 check
  /// is true are skipped.
  /// </summary>
  private void _g2394(ref string line, bool isDeclaration)
  {
    int slashIndex;
    slashIndex = -1;
    while ((slashIndex = _g1575._g1614(line, '/', slashIndex + 1)) > -1)
    {
      if (AppCore._g43)
        return;

      // "/=" is skipped, along with slashes rejected by _g3068._g3113.
      if (slashIndex + 1 >= line.Length || line[slashIndex + 1] != '=')
      {
        if (!_g3068._g3113(line, slashIndex))
        {
          String leftOperand;
          leftOperand = _g1208._g1272(line, slashIndex, ElvaLin_g1206.None).Trim();
          if (leftOperand.Length > 0 && _g1442._g1490(leftOperand))
          {
            String rightOperand;
            rightOperand = _g1208._g1273(line, slashIndex, ElvaLin_g1206.None).Trim();
            if (_g1442._g1490(rightOperand))
            {
              int leftStart;
              leftStart = _g558._g574(line, leftOperand, slashIndex);

              char precedingChar;
              precedingChar = _g1575._g1632(line, leftStart - 1);
              // A unary minus before the left operand is skipped, so "x = -a / 2" still finds the
              // '='.
              if (precedingChar == '-')
              {
                int minusIndex;
                minusIndex = line.LastIndexOf('-', leftStart - 1);
                precedingChar = _g1575._g1632(line, minusIndex - 1);
              }

              _g335 targetType;
              targetType = _g335.None;

              if (precedingChar == '=')
              {
                int equalsIndex;
                equalsIndex = line.LastIndexOf('=', leftStart);

                // In a declaration the word before '=' gives the target type; otherwise all
                // trimmed text before it does.
                if (isDeclaration)
                  targetType = _g1442._g1513(_g798._g804(line, equalsIndex - 1));
                else
                  targetType = _g1442._g1513(line.Substring(0, equalsIndex).Trim());

                if (_g1442.Copyright_LorriVik_g1496(targetType))
                  continue;
              }

              // A divisor that passes _g962._g967 and fails _g962._g1019 without a '.' gets a
              // suffix: "x = a / 2" becomes "x = a / 2.0", or "2F" for a Float target.
              if (_g962._g967(rightOperand) && !_g962._g1019(rightOperand))
              {
                if (rightOperand.IndexOf('.') == -1)
                {
                  int operandIndex;
                  operandIndex = _g558._g569(line, rightOperand, slashIndex);
                  if (targetType == _g335.Float)
                    line = line.Insert(operandIndex + rightOperand.Length, "F");
                  else
                    line = line.Insert(operandIndex + rightOperand.Length, ".0");
                }
              }
              else
              {
                if (targetType == _g335.Float)
                {
                  // The cast goes right after the slash; "a / b" becomes "a / (double) b" and
                  // then, after the double space is removed, "a / (double)b".
                  line = line.Insert(slashIndex + 1, " (float)");
                  line = _g1575._g1608(line, " (float) ", " (float)", true, true);
                }
                else
                {
                  line = line.Insert(slashIndex + 1, " (double)");
                  line = _g1575._g1608(line, " (double) ", " (double)", true, true);
                }
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Each "Await" accepted by _g3068._g3129 becomes "await"; the length is the same, so awaitIndex
  /// stays valid for the next search.
  /// </summary>
  private void _g2395(ref string line)
  {
    int awaitIndex;
    awaitIndex = -1;
    while ((awaitIndex = _g1575._g1617(line, "Await", awaitIndex + 1, false)) > -1)
    {
      if (_g3068._g3129(line, awaitIndex))
        line = _g558._g563(line, awaitIndex, "Await".Length, "await");
    }
  }
}
