/*
 * Rewrites query expressions written with Visual Basic–style clauses (From, Aggregate … Into,
 * Group By … Into, Order By, Let, Join … On … Equals, Select, Distinct, Skip, Take) into C# query
 * syntax. It works directly on source text through repeated index searches and string splices. The
 * entry method _g2238 first reshapes Group By and Aggregate. Then, for each query from, it walks
 * the clauses in order through FindNextClause and hands each one to a converter. The converters
 * share an identifiers list of names in scope and a list of members projected through a temporary
 * select-into. Afterwards, trailing operators become chained method calls, a closing select is
 * added when the query lacks one, and keywords are rewritten in their C# spelling. Separate public
 * helpers add a missing "()" after parameterless LINQ extension members and split a converted
 * query across lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static class _g2202
{
    /// <summary>
    /// Name of the anonymous object that a select with several items projects into when more
    /// clauses follow. ConvertSelectClause and AppendFinalSelect write each projected member as
    /// tempSelectInto.member.
    /// </summary>
    private const string tempSelectInto = "tempSelectInto";
    /// <summary>
    /// Marker written over a from keyword once its query or clause has been handled, so later
    /// keyword searches no longer match it. _g2238 turns every marker back into fromKeyword before
    /// it returns, and its finally block repeats this after an early exit.
    /// </summary>
    private const string tempFrom = "tempFrom";
    /// <summary>
    /// The keyword texts are set once in the static constructor. Code that steps past a keyword
    /// adds the field's Length to the index the search returned, so each text must be exactly the
    /// spelling that is searched for.
    /// </summary>
    private static readonly string aggregateKeyword;
    private static readonly string ascendingKeyword;
    private static readonly string byKeyword;
    private static readonly string descendingKeyword;
    private static readonly string distinctKeyword;
    private static readonly string equalsKeyword;
    private static readonly string fromKeyword;
    private static readonly string groupKeyword;
    private static readonly string inKeyword;
    private static readonly string intoKeyword;
    private static readonly string joinKeyword;
    private static readonly string letKeyword;
    private static readonly string onKeyword;
    /// <summary>
    /// orderbyKeyword is the one-word output spelling. orderByKeyword holds the two-word form that
    /// is searched for, and the keyword pass in _g2238 writes the first in place of the second.
    /// </summary>
    private static readonly string orderbyKeyword;
    private static readonly string selectKeyword;
    private static readonly string orderByKeyword;
    private static readonly string whereKeyword;
    /// <summary>
    /// Operators that ConvertAggregateOperators turns into method calls on the parenthesised query.
    /// They are searched one entry at a time in this order, so Skip While and Take While are
    /// handled before the shorter Skip and Take.
    /// </summary>
    private static readonly IReadOnlyList<string> whereClauseOperators;
    /// <summary>
    /// Extension members that may be written with no argument list; the helpers append "()" after
    /// them. ConvertSelectMembers also uses this list to spot such members inside a Select new
    /// {...} list.
    /// </summary>
    private static readonly IReadOnlyList<string> s_LINQExtensions;
    /// <summary>
    /// Keywords rewritten by the last pass of _g2238. order by comes first, so it is replaced as
    /// one unit by orderby before by is searched for on its own. The list is built from the keyword
    /// fields, so the static constructor must assign those fields before it.
    /// </summary>
    private static readonly List<string> queryExpressionKeywords;
    /// <summary>
    /// Functions that ParseIntoAliases accepts in an Into list, either bare as Function(argument)
    /// or as the value of name = Function(argument).
    /// </summary>
    private static readonly List<string> aggregateFunctions;
    /// <summary>
    /// Methods that take an argument list. _g2238 and _g2243 consult this list when an extension
    /// name is already followed by a parenthesis. _g2243 also requires the call just before the
    /// extension to be one of these.
    /// </summary>
    private static readonly List<string> linqMethods;
    /// <summary>
    /// Read only by _g2237, which reports whether a name is in this list.
    /// </summary>
    private static readonly List<string> s_VBVariableExtensions;
    /// <summary>
    /// Clause openings that _g2245 moves to new lines. The two-word entries on new and equals new
    /// match the shape of the composite join keys that ConvertJoin writes.
    /// </summary>
    private static readonly IReadOnlyList<string> queryClauseStarts;

    /// <summary>
    /// Reads the comma-separated items after Into into IntoAlias records. An item is either a bare
    /// Group, a bare aggregate function with an argument list, or name = Group, or name =
    /// Function(argument). Parsing stops at the first item that fits none of these; that item is
    /// not added, but earlier ones are kept. A function argument becomes a lambda whose parameter
    /// is the word read at the start of the argument.
    /// </summary>
    private static List<IntoAlias> ParseIntoAliases(string code, int intoIndex, out int endIndex)
    {
        endIndex = -1;

        List<IntoAlias> aliases = new List<IntoAlias>();
        // index starts on the character after Into and is moved past each consumed item, so after
        // every item the loop can test whether a comma follows.
        int index = intoIndex + intoKeyword.Length;
        do
        {
            // An early stop returns the items read so far and leaves endIndex at -1.
            if (AppCore._g43)
                return aliases;
            string word = _g798._g808(code, index + 1);
            bool isGroup = false;
            string aliasName = "";
            string function = "";
            string lambda = "";
            bool handled = false;
            // A bare Group item means the alias refers to the group itself; it has no name.
            if (_g558.Copyright_LorriVik_g561(word, groupKeyword))
            {
                isGroup = true;
                index = _g1575._g1617(code, groupKeyword, index, false) + groupKeyword.Length;
                handled = true;
            }
            else if (aggregateFunctions.Contains(word))
            {
                // A bare function is consumed here only when an argument list follows it.
                // Otherwise handled stays false and the alias path below looks for = after the
                // word; without one, the list ends before this item.
                function = word;
                int afterFunction = _g558._g569(code, function, index) + function.Length;
                if (_g1575._g1630(code, afterFunction) == '(')
                {
                    int openIndex = code.IndexOf('(', afterFunction);
                    int closeIndex = _g290._g295(code, openIndex);
                    // An unmatched parenthesis ends the list. The current item is not added, and
                    // endIndex is taken from the position reached before it.
                    if (closeIndex == -1)
                        break;
                    string argument = _g290._g292(code, openIndex, closeIndex);
                    if (argument.Length > 0)
                    {
                        // _g1208._g1283 adjusts the argument text before the parameter is chosen,
                        // and the lambda is built from the adjusted text.
                        argument = _g1208._g1283(argument);
                        string parameter = "";
                        // An argument that ends in ) and starts with System., CType( or
                        // DirectCast( is a conversion call. Its parameter is read from inside that
                        // call's outer parentheses instead of from its start, so the conversion's
                        // own name is not taken as the parameter.
                        if (argument.EndsWith(')') && (_g558._g565(argument, "System.") || _g558._g565(argument, "CType(") || _g558._g565(argument, "DirectCast(")))
                        {
                            int argumentOpen = _g290.Copyright_LorriVik_g296(argument, argument.Length - 1);
                            if (argumentOpen > -1)
                                parameter = _g798._g807(_g290._g292(argument, argumentOpen, argument.Length - 1), 0);
                        }
                        else
                        {
                            parameter = _g798._g807(argument, 0);
                        }
                        if (parameter.Length > 0)
                        {
                            // The lambda keeps the whole argument as its body. If the parameter
                            // read from Sum(o.Total) is o, the lambda is "o => o.Total". An empty
                            // argument list leaves lambda empty, and AppendLet then writes
                            // Function().
                            lambda = parameter + " => " + argument;
                        }
                    }
                    index = closeIndex + 1;
                    handled = true;
                }
            }
            // Any other item must read name = Group or name = Function(argument). A word not
            // followed by = ends the list.
            if (!handled)
            {
                aliasName = word;
                int afterAlias = _g558._g569(code, aliasName, index) + aliasName.Length;
                if (_g1575._g1630(code, afterAlias) != '=')
                    break;
                int equalsIndex = code.IndexOf('=', afterAlias);

                // name = Group names the group, and index moves past the group keyword.
                if (_g1575.Copyright_LorriVik_g1591(code, equalsIndex + 1, groupKeyword, true, false))
                {
                    isGroup = true;
                    index = _g1575._g1617(code, groupKeyword, equalsIndex + 1, false) + groupKeyword.Length;
                }
                else
                {
                    string valueWord = _g798._g808(code, equalsIndex + 1);
                    // A value that is neither Group nor a known function ends the list without
                    // adding the item. So does a function with no argument list.
                    if (!aggregateFunctions.Contains(valueWord))
                        break;
                    function = valueWord;
                    int afterFunction = _g558._g569(code, function, equalsIndex + 1) + function.Length;
                    if (_g1575._g1630(code, afterFunction) != '(')
                        break;
                    int openIndex = code.IndexOf('(', afterFunction);
                    int closeIndex = _g290._g295(code, openIndex);
                    if (closeIndex == -1)
                        break;
                    string argument = _g290._g292(code, openIndex, closeIndex);
                    if (argument.Length > 0)
                    {
                        argument = _g1208._g1283(argument);
                        string parameter = "";
                        if (argument.EndsWith(')') && (_g558._g565(argument, "System.") || _g558._g565(argument, "CType(") || _g558._g565(argument, "DirectCast(")))
                        {
                            int argumentOpen = _g290.Copyright_LorriVik_g296(argument, argument.Length - 1);
                            if (argumentOpen > -1)
                                parameter = _g798._g807(_g290._g292(argument, argumentOpen, argument.Length - 1), 0);
                        }
                        else
                        {
                            parameter = _g798._g807(argument, 0);
                        }
                        if (parameter.Length > 0)
                        {
                            lambda = parameter + " => " + argument;
                        }
                    }
                    index = closeIndex + 1;
                }
            }
            // Each item is stored as name, group flag, function and lambda. Every item that
            // reaches this line has either the group flag set or a function name, and
            // AddIdentifier and AppendLet branch on exactly that.
            aliases.Add(new IntoAlias(aliasName, isGroup, function, lambda));

        } while (index != code.Length && _g1575._g1630(code, index) == ',');

        // endIndex is one before the first unconsumed character, normally the closing parenthesis
        // or the last keyword character of the final item. ConvertGroupClause replaces intoIndex
        // through endIndex, and InsertGroupLets inserts at endIndex + 1.
        endIndex = index - 1;

        return aliases;
    }

    /// <summary>
    /// Membership test on s_VBVariableExtensions. List&lt;string&gt;.Contains uses the default
    /// string comparer, so the comparison is ordinal and case-sensitive.
    /// </summary>
    public static bool _g2237(string extension)
    {
        return s_VBVariableExtensions.Contains(extension);
    }

    /// <summary>
    /// Converts every query in code, in place. Group By items are completed and Aggregate is
    /// rewritten before any from is looked at. Then, for each from that IsQueryFrom accepts: the
    /// range variable is typed, the from becomes tempFrom, extra range variables get their own
    /// from, and each clause found by FindNextClause is converted. Trailing operators then become
    /// method calls, and a select is added if none ended the query. The context argument is only
    /// passed on for typing range variables.
    /// </summary>
    public static void _g2238(ref string code, Copyright_LorriVik_g2281 context)
    {
        bool queryFound = false;

        // Both calls run before the from loop. InsertGroupByVariable supplies the missing group
        // item, and ConvertAggregate rewrites an Aggregate as "(from ...", which the loop below
        // then converts like any other query.
        InsertGroupByVariable(ref code);
        ConvertAggregate(ref code);

        try
        {
            int fromIndex = -1;
            // Each search starts just past the previous hit. Handled froms have been renamed to
            // tempFrom, and inner from clauses of the current query are renamed when converted, so
            // the loop does not process any of them twice.
            while ((fromIndex = _g1575._g1617(code, fromKeyword, fromIndex + 1, false)) > -1)
            {
                // When AppCore._g43 is set the conversion stops where it is; the finally block
                // still restores the tempFrom markers.
                if (AppCore._g43) return;

                if (IsQueryFrom(code, fromIndex))
                {
                    queryFound = true;

                    // The range variable is the word after from. It is typed first, and later it
                    // is also the lambda parameter used by ConvertAggregateOperators.
                    string rangeVariable = _g798._g808(code, fromIndex + fromKeyword.Length);
                    ConvertFromVariableType(ref code, context, rangeVariable, fromIndex);

                    // identifiers tracks the names in scope at the current point of the query.
                    // Clause converters add to it or reset it, and AppendFinalSelect projects it
                    // when no select ends the query.
                    List<string> identifiers = new List<string>();
                    if (!identifiers.Contains(rangeVariable))
                    {
                        identifiers.Add(rangeVariable);
                    }

                    // Renaming the keyword now keeps FindNextClause from treating this from as a
                    // following from clause.
                    code = _g558._g563(code, fromIndex, fromKeyword.Length, tempFrom);

                    // further range variables separated by commas get their own from clause:
                    int commaIndex = fromIndex;
                    // A later comma whose next word is itself followed by in starts another range
                    // variable. In "x In a, y In b", the comma is rewritten to a from keyword,
                    // with a trailing space added only when none follows, so y gets its own from
                    // clause.
                    while ((commaIndex = _g1575._g1614(code, ',', commaIndex + 1)) > -1)
                    {
                        string text = _g798._g808(code, commaIndex + 1);
                        int textIndex = _g558._g569(code, text, commaIndex);
                        if (_g558.Copyright_LorriVik_g561(_g798._g808(code, textIndex + text.Length), inKeyword))
                        {
                            if (code[commaIndex + 1] == ' ')
                                code = _g558._g564(code, commaIndex, " " + fromKeyword);
                            else
                                code = _g558._g564(code, commaIndex, " " + fromKeyword + " ");
                        }
                    }

                    // Holds the members projected into tempSelectInto by a select that has several
                    // items and is followed by more clauses. AppendFinalSelect writes these
                    // members as tempSelectInto.name.
                    List<string> selectIntoMembers = new List<string>();
                    int clauseSearchIndex = fromIndex;
                    eFromClauseType lastClauseType = eFromClauseType.LINQNone;
                    eFromClauseType nextClauseType;
                    int nextClauseIndex;
                    // FindNextClause returns the earliest clause of this query after
                    // clauseSearchIndex. It returns LINQNone at the end of the query or at a
                    // leading Distinct, Skip or Take. Where and order by clauses need no change at
                    // this stage, so the switch has no case for them and the loop just steps past
                    // them.
                    while ((nextClauseType = FindNextClause(code, clauseSearchIndex, fromIndex, out nextClauseIndex)) != eFromClauseType.LINQNone)
                    {
                        if (AppCore._g43) return;

                        switch (nextClauseType)
                        {
                            case eFromClauseType.LINQFrom:
                                // An inner from is converted and then renamed to tempFrom, so
                                // neither the next FindNextClause call nor the outer loop matches
                                // it again.
                                ConvertFromClause(ref code, context, nextClauseIndex, identifiers);
                                code = _g558._g563(code, nextClauseIndex, fromKeyword.Length, tempFrom);
                                break;
                            case eFromClauseType.LINQGroupJoin:
                            case eFromClauseType.LINQGroup:
                                // A group join is handled like a group clause. Both rebuild
                                // identifiers from the key and the Into names.
                                ConvertGroupClause(ref code, nextClauseIndex, identifiers, selectIntoMembers);
                                break;
                            case eFromClauseType.LINQJoin:
                                // ConvertJoin needs fromIndex to find, within this query, the
                                // clauses that follow the join.
                                ConvertJoin(ref code, fromIndex, nextClauseIndex);
                                break;
                            case eFromClauseType.LINQLet:
                                ConvertLetClause(ref code, nextClauseIndex, identifiers);
                                break;
                            case eFromClauseType.LINQSelect:
                                // ConvertSelectClause may shorten, rewrite or remove the select,
                                // and it passes back the adjusted position. The members pass and
                                // the next clause search then start at the right place.
                                ConvertSelectClause(ref code, ref nextClauseIndex, fromIndex, identifiers, selectIntoMembers);
                                ConvertSelectMembers(ref code, identifiers, nextClauseIndex);
                                break;
                        }
                        // The next search starts from the clause just handled. FindNextClause
                        // begins its keyword searches further on, so the same clause is not
                        // returned twice.
                        clauseSearchIndex = nextClauseIndex;
                        lastClauseType = nextClauseType;
                    }

                    // Distinct, Skip, Take, Count and the other listed operators end the clause
                    // walk, so they are converted only after it. fromIndex is passed by ref
                    // because wrapping the query in parentheses moves the from.
                    ConvertAggregateOperators(ref code, rangeVariable, ref fromIndex);

                    // Unless the last clause seen was a select, a select over identifiers is added
                    // to complete the query.
                    if (lastClauseType != eFromClauseType.LINQSelect)
                    {
                        AppendFinalSelect(ref code, identifiers, selectIntoMembers, fromIndex);
                    }
                }
            }

            // Markers go back to from before the keyword pass, so the from keywords are rewritten
            // along with the others.
            code = _g1575._g1610(code, tempFrom, fromKeyword, true, true);

            // The keyword pass and the parenthesis pass run only when at least one query from was
            // converted. Text without a query comes out with only the Group By and Aggregate
            // changes made at the start.
            if (queryFound)
            {
                foreach (string keyword in queryExpressionKeywords)
                {
                    int keywordIndex = -1;
                    while ((keywordIndex = _g1575._g1617(code, keyword, keywordIndex + 1, false)) > -1)
                    {
                        if (AppCore._g43) return;

                        // A keyword other than from is taken as part of a value and left as
                        // written when it directly follows =, a comma, an opening brace, or the
                        // In, Into, Select, Where or Order By keywords. An example is the group in
                        // "Select Group".
                        if (keyword != fromKeyword && keywordIndex > 0)
                        {
                            char c = _g1575._g1632(code, keywordIndex - 1);
                            if (c == '=' || c == ',' || c == '{' || _g1575._g1592(code, keywordIndex - 1, " In ", false, false)
                                || _g1575._g1592(code, keywordIndex - 1, " Into ", false, false) || _g1575._g1592(code, keywordIndex - 1, " Select ", false, false)
                                || _g1575._g1592(code, keywordIndex - 1, " Where ", false, false) || _g1575._g1592(code, keywordIndex - 1, " Order By ", false, false))
                            {
                                continue;
                            }
                        }

                        // A keyword followed by a dot or by = is a member access or an assignment
                        // target and is left alone. The length check comes first so that the
                        // character lookup stays inside the string.
                        if (keywordIndex + keyword.Length >= code.Length || code[keywordIndex + keyword.Length] != '.')
                        {
                            if (keywordIndex + keyword.Length >= code.Length || _g1575._g1630(code, keywordIndex + keyword.Length) != '=')
                            {
                                // order by becomes orderby. Every other keyword is overwritten
                                // with the constant's own text, which can change at most its
                                // letter case.
                                if (keyword == orderByKeyword)
                                {
                                    code = _g558._g563(code, keywordIndex, keyword.Length, orderbyKeyword);
                                }
                                else
                                {
                                    code = _g558._g563(code, keywordIndex, keyword.Length, keyword);
                                }
                            }
                        }
                    }
                }
                // group join becomes plain join. ConvertGroupClause has already turned the Into
                // list into an into clause, so the join ... into form remains.
                code = _g1575._g1610(code, groupKeyword + " " + joinKeyword, joinKeyword, true, true);

                // Every pattern searched for below starts with ")." so text without a dot cannot
                // match.
                if (code.IndexOf('.') > -1)
                {
                    foreach (string extension in s_LINQExtensions)
                    {
                        int extensionIndex = -1;
                        // Only extensions applied directly to a closing parenthesis are handled
                        // here. For example, "(from x in a select x).First" becomes "(from x in a
                        // select x).First()".
                        while ((extensionIndex = _g1575._g1614(code, ")." + extension, extensionIndex + 1, false)) > 0)
                        {
                            if (AppCore._g43) return;

                            int afterExtension = extensionIndex + ").".Length + extension.Length;

                            // An extension at the very end of the text gets "()" appended.
                            if (afterExtension == code.Length)
                            {
                                code = code + "()";
                            }
                            else if (_g1575.Copyright_LorriVik_g1591(code, afterExtension, "(Of ", true, true))
                            {
                                int openIndex = code.IndexOf('(', afterExtension);
                                int closeIndex = _g290._g295(code, openIndex);
                                if (closeIndex > -1 && closeIndex + 1 < code.Length
                                  && _g1575._g1630(code, closeIndex + 1) != '(')
                                {
                                    code = code.Insert(closeIndex + 1, "()");
                                }
                            }
                            else if (_g1575._g1630(code, afterExtension) == '(')
                            {
                                if (linqMethods.Contains(extension))
                                {
                                    int openIndex = code.IndexOf('(', afterExtension);
                                    int closeIndex = _g290._g295(code, openIndex);

                                    if (closeIndex > -1)
                                    {
                                        string arguments = _g290._g292(code, openIndex, closeIndex);
                                        if (arguments.Length > 0 && _g1575.Copyright_LorriVik_g1611(arguments, ',', false).Count == 1
                                          && _g1442._g1490(arguments))
                                        {
                                            code = code.Insert(afterExtension, "()");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Any other character after the name means there is no argument
                                // list, so "()" is inserted.
                                code = code.Insert(afterExtension, "()");
                            }
                        }
                    }
                    return;
                }
            }
        }
        finally
        {
            // Restores markers left behind by an early return or an exception. On the normal path
            // they were already restored before the keyword pass, so nothing is left to replace.
            code = _g1575._g1610(code, tempFrom, fromKeyword, true, true);
        }
    }

    /// <summary>
    /// Returns the text of an order by clause, from its keyword through its last key and direction
    /// word. The Distinct rewrite in ConvertAggregateOperators replaces this exact span with method
    /// calls.
    /// </summary>
    private static string GetOrderByClause(string code, int orderByIndex)
    {
        int index = orderByIndex + orderByKeyword.Length;
        while (index < code.Length)
        {
            if (AppCore._g43) return "";

            // Each key expression is read from index, and index moves past it. A following comma,
            // ascending or descending keeps the clause going; anything else ends it.
            string expression = _g1208._g1273(code, index, ElvaLin_g1206.None);

            index = _g558._g569(code, expression, index) + expression.Length;
            if (_g1575._g1630(code, index) == ',')
            {
                index = code.IndexOf(',', index) + 1;
            }
            else if (_g1575.Copyright_LorriVik_g1591(code, index, ascendingKeyword, true, false))
            {
                index = _g1575._g1617(code, ascendingKeyword, index, false) + ascendingKeyword.Length;
            }
            else if (_g1575.Copyright_LorriVik_g1591(code, index, descendingKeyword, true, false))
            {
                index = _g1575._g1617(code, descendingKeyword, index, false) + descendingKeyword.Length;
            }
            else
                break;
        }
        // The result begins at orderByIndex and includes the keyword, so the caller can replace
        // exactly its Length. For "order by a, b select a", if the reader returns a and then b,
        // the select ends the loop and the result is "order by a, b".
        return code.Substring(orderByIndex, index - orderByIndex);
    }

    /// <summary>
    /// Chooses where AppendFinalSelect inserts its select. The options are: before the parenthesis
    /// closing a query that starts right after "(", before the final ) of a statement starting with
    /// for, foreach, while, if or else if, before a final }, or else at the end of the text. It
    /// returns -1 when the query's parenthesis has no match.
    /// </summary>
    private static int FindSelectInsertIndex(string code, int fromIndex)
    {
        // A query that opens right after a parenthesis, as ConvertAggregate and
        // ConvertAggregateOperators write it, gets its select just inside the matching closing
        // parenthesis.
        if (_g1575._g1632(code, fromIndex - 1) == '(')
        {
            // LastIndexOf from fromIndex searches backwards, so it finds the parenthesis just
            // before the from.
            int openIndex = code.LastIndexOf('(', fromIndex);

            int closeIndex = _g290._g295(code, openIndex);
            if (closeIndex > -1)
                return closeIndex;
            return -1;
        }
        // A statement heading such as if (...) or foreach (...) that ends in ) gets the select
        // before that final parenthesis, so the select stays inside the condition.
        if (_g1575._g1592(code, code.Length - 1, ')', true))
        {
            if (_g1575.Copyright_LorriVik_g1591(code, 0, "for", true, true)
                || _g1575.Copyright_LorriVik_g1591(code, 0, "foreach", true, true)
                || _g1575.Copyright_LorriVik_g1591(code, 0, "while", true, true)
                || _g1575.Copyright_LorriVik_g1591(code, 0, "if", true, true)
                || _g1575.Copyright_LorriVik_g1591(code, 0, "else if", true, true))
                return code.LastIndexOf(')');
        }
        // A text ending in } gets the select before that brace.
        if (_g1575._g1592(code, code.Length - 1, '}', true))
            return code.LastIndexOf('}');
        return code.Length;
    }

    /// <summary>
    /// Changes a join that is directly followed by another join and whose first on lies beyond that
    /// second join. The join keyword becomes from. Then, if two or more on ... equals pairs run up
    /// to the clause after the second join, they are merged into one comparison of two anonymous
    /// objects. Any other join is left as written.
    /// </summary>
    private static void ConvertJoin(ref string code, int fromIndex, int joinIndex)
    {
        int nextClauseIndex;
        if (FindNextClause(code, joinIndex, fromIndex, out nextClauseIndex) == eFromClauseType.LINQJoin)
        {
            int onClauseIndex = _g1575._g1617(code, onKeyword, joinIndex, false);
            // The first on lies past the next join, so this join has no condition before that
            // join, and its keyword is rewritten as from.
            if (onClauseIndex > nextClauseIndex)
            {
                code = _g558._g563(code, joinIndex, joinKeyword.Length, fromKeyword);

                int followingClauseIndex;
                // Keys are combined only when another clause follows the next join, because
                // followingClauseIndex bounds the on ... equals pairs collected below.
                if (FindNextClause(code, nextClauseIndex, fromIndex, out followingClauseIndex) != eFromClauseType.LINQNone)
                {
                    List<string> leftExpressions = new List<string>();
                    List<string> rightExpressions = new List<string>();
                    int keyCount = 0;
                    int i = onClauseIndex;
                    bool expressionsFound = true;
                    // Each pass reads one on ... equals pair. The left side is the text between on
                    // and equals, and the right side is the expression read after equals. A pair
                    // without equals, or with an empty right side, stops collection and leaves the
                    // text unchanged.
                    while (i > -1 && i < followingClauseIndex)
                    {
                        if (AppCore._g43) return;

                        keyCount++;
                        int equalsIndex = _g1575._g1617(code, equalsKeyword, i, false);
                        if (equalsIndex > -1 && equalsIndex < followingClauseIndex)
                        {
                            string rightExpression = _g1208._g1273(code, equalsIndex + equalsKeyword.Length, ElvaLin_g1206.None).Trim();
                            if (rightExpression.Length > 0)
                            {
                                rightExpressions.Add(rightExpression);

                                int leftStart = i + onKeyword.Length;
                                leftExpressions.Add(code.Substring(leftStart, equalsIndex - leftStart).Trim());
                            }
                            else
                            {
                                expressionsFound = false;
                                break;
                            }
                        }
                        else
                        {
                            expressionsFound = false;
                            break;
                        }
                        // The next pair starts at the next on keyword.
                        i = _g1575._g1617(code, onKeyword, i + 1, false);
                    }

                    // Only two or more complete pairs are combined; a single pair is left as
                    // written.
                    if (keyCount > 1 && expressionsFound)
                    {
                        List<string> fieldNames = new List<string>();

                        int fieldCount = 0;
                        // The pairs become one comparison of anonymous objects with matching
                        // member names. With member names X and Y read from a.X and a.Y, "on a.X
                        // equals b.X on a.Y equals b.Y" becomes "on new { X = a.X, Y = a.Y }
                        // equals new { X = b.X, Y = b.Y }".
                        string joinCondition = "on new { ";
                        foreach (string expression in leftExpressions)
                        {
                            fieldCount++;
                            if (fieldCount > 1)
                                joinCondition += ", ";
                            // A left side that _g798._g803 accepts is named by the word
                            // _g798._g804 reads at its end. Any other left side is named field1,
                            // field2 and so on by position.
                            if (_g798._g803(expression))
                                fieldNames.Add(_g798._g804(expression, -1));
                            else
                                fieldNames.Add("field" + fieldCount.ToString());
                            joinCondition = joinCondition + fieldNames[fieldCount - 1] + " = " + expression;
                        }
                        joinCondition += " } equals new { ";
                        fieldCount = 0;
                        // The right sides reuse the left sides' names by position. Both lists were
                        // filled in pairs, so they have the same count.
                        foreach (string expression in rightExpressions)
                        {
                            fieldCount++;
                            if (fieldCount > 1)
                                joinCondition += ", ";
                            joinCondition = joinCondition + fieldNames[fieldCount - 1] + " = " + expression;
                        }
                        joinCondition += " }";
                        // The replaced text runs from the first on up to the character before the
                        // following clause, so the separator before that clause stays in place.
                        code = _g558._g563(code, onClauseIndex, followingClauseIndex - onClauseIndex - 1, joinCondition);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles a single position. If afterIndex is at a dot followed by a name from
    /// s_LINQExtensions, "()" goes after the name, or after a generic (Of ...) list that has no
    /// argument list after it. A name already followed by ( is left alone. The method returns after
    /// the first non-generic insertion.
    /// </summary>
    public static void _g2242(ref string code, int afterIndex)
    {
        // "x.Max" becomes "x.Max()" and "x.First.Property" becomes "x.First().Property"
        if (afterIndex < code.Length && _g1575._g1630(code, afterIndex) == '.')
        {
            foreach (string extension in s_LINQExtensions)
            {
                if (_g1575.Copyright_LorriVik_g1591(code, afterIndex, "." + extension, false, false))
                {
                    // afterExtension is just past the name: one character for the dot plus the
                    // name's length.
                    int afterExtension = afterIndex + 1 + extension.Length;
                    if (_g1575.Copyright_LorriVik_g1591(code, afterExtension, "(Of ", true, true))
                    {
                        int openIndex = code.IndexOf('(', afterExtension);
                        int closeIndex = _g290._g295(code, openIndex);
                        if (closeIndex > -1 && closeIndex + 1 < code.Length
                            && _g1575._g1630(code, closeIndex + 1) != '(')
                        {
                            code = code.Insert(closeIndex + 1, "()");
                        }
                    }
                    else if (_g1575._g1630(code, afterExtension) != '(')
                    {
                        code = code.Insert(afterExtension, "()");
                        return;
                    }
                }
            }
        }
    }

    public static void _g2243(ref string code, List<string> lines, int lineIndex)
    {
        // Both a dot and a closing parenthesis are needed for the ").Extension" pattern this
        // method handles.
        if (code.IndexOf('.') == -1 || code.IndexOf(')') == -1)
            return;

        foreach (string extension in s_LINQExtensions)
        {
            int extensionIndex = -1;
            // Each ".Extension" occurrence is examined. insertIndex stays -1 when no "()" should
            // be added, using the same rules as the pass in _g2238.
            while ((extensionIndex = _g1575._g1614(code, "." + extension, extensionIndex + 1, false)) > 0)
            {
                if (AppCore._g43) return;

                int afterExtension = extensionIndex + 1 + extension.Length;
                int insertIndex = -1;

                if (_g1575.Copyright_LorriVik_g1591(code, afterExtension, "(Of ", true, true))
                {
                    int openIndex = code.IndexOf('(', afterExtension);
                    int closeIndex = _g290._g295(code, openIndex);
                    if (closeIndex > -1 && (closeIndex + 1 == code.Length || _g1575._g1630(code, closeIndex + 1) != '('))
                        insertIndex = closeIndex + 1;
                }
                else if (_g1575._g1630(code, afterExtension) == '(')
                {
                    if (linqMethods.Contains(extension))
                    {
                        int openIndex = code.IndexOf('(', afterExtension);
                        int closeIndex = _g290._g295(code, openIndex);
                        if (closeIndex > -1)
                        {
                            string arguments = _g290._g292(code, openIndex, closeIndex);
                            if (arguments.Length > 0 && _g1575.Copyright_LorriVik_g1611(arguments, ',', false).Count == 1
                              && _g1442._g1490(arguments))
                            {
                                insertIndex = afterExtension;
                            }
                        }
                    }
                }
                else
                {
                    insertIndex = afterExtension;
                }

                // Only an extension that directly follows ) is changed, and only when that
                // parenthesis closes a call to a method in linqMethods.
                if (insertIndex > -1 && _g1575._g1632(code, extensionIndex - 1) == ')')
                {
                    int closeIndex = code.LastIndexOf(')', extensionIndex - 1);
                    int openIndex = _g290.Copyright_LorriVik_g296(code, closeIndex);
                    string text = code;
                    if (openIndex == -1)
                    {
                        // the open parenthesis is on a preceding line
                        for (int previousLine = lineIndex - 1; previousLine >= 0; previousLine--)
                        {
                            string line = lines[previousLine].TrimEnd();

                            // Blank lines, lines starting with the marker string tested here or
                            // with #, and lines reading ignore are skipped. Any other line is
                            // split from its out value and prepended to text, until the opening
                            // parenthesis is found.
                            if (line.Length > 0 && !_g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g318, true, true) && !_g1575.Copyright_LorriVik_g1591(line, 0, '#', true) && line != "ignore")
                            {
                                string comment;
                                Copyright_LorriVik_g316._g325(ref line, out comment);
                                text = line + text;
                                // Prepending a line shifts every index in text by that line's
                                // length. A closing parenthesis at 5 moves to 25 after a
                                // 20-character line is put in front.
                                closeIndex += line.Length;
                                openIndex = _g290.Copyright_LorriVik_g296(text, closeIndex);
                                if (openIndex > -1)
                                    break;
                            }
                        }
                        // If no earlier line holds the opening parenthesis, nothing is changed.
                        if (openIndex == -1)
                            return;
                    }

                    // When the parenthesised group is directly preceded by another ), as in
                    // Method(Of T)(arguments), the check steps back one more group. The extension
                    // is skipped unless that earlier group is an (Of ...) list.
                    if (!_g1575.Copyright_LorriVik_g1591(text, openIndex, "(Of ", true, true) && _g1575._g1632(text, openIndex - 1) == ')')
                    {
                        closeIndex = text.LastIndexOf(')', openIndex - 1);
                        openIndex = _g290.Copyright_LorriVik_g296(text, closeIndex);
                        if (!_g1575.Copyright_LorriVik_g1591(text, openIndex, "(Of ", true, true))
                        {
                            continue;
                        }
                    }

                    // The method name is the word before the opening parenthesis. It must be in
                    // linqMethods and be called through a dot, as the ".Where(...)" in
                    // ".Where(...).First".
                    string methodName = _g798._g804(text, openIndex - 1);
                    if (methodName.Length > 0 && linqMethods.Contains(methodName))
                    {
                        int methodIndex = _g558._g574(text, methodName, openIndex);
                        if (methodIndex > 0 && _g1575._g1632(text, methodIndex - 1) == '.')
                        {
                            // insertIndex points into code, not into text, because lines were only
                            // ever prepended to text. An index equal to the length appends.
                            if (insertIndex == code.Length)
                                code = code + "()";
                            else
                                code = code.Insert(insertIndex, "()");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Splits a line holding a query onto several lines. The from gets its own line, and, when that
    /// option is on, each clause start from queryClauseStarts does too, indented relative to the
    /// from's original column. The pieces after the first are inserted into lines after lineIndex,
    /// and code keeps only the first piece. A braced block that follows a select piece is
    /// reindented under it.
    /// </summary>
    public static void _g2245(ref string code, List<string> lines, int lineIndex)
    {
        // Two option values control the layout: whether the from goes on its own line, and whether
        // each clause start does.
        bool fromOnNewLine = Options.Copyright_LorriVik_g2561._g2613;
        bool clausesOnNewLines = Options.Copyright_LorriVik_g2561._g2615;
        int fromIndex = _g1575._g1617(code, fromKeyword, 0, true);

        // A line with no from, or one that already starts with from, is left alone.
        if (fromIndex > -1 && !_g1575.Copyright_LorriVik_g1591(code, 0, fromKeyword, true, true))
        {
            // originalCode is restored when no clause start is found or when anything throws, so
            // code never keeps a partial split.
            string originalCode = code;

            try
            {
                string indent = _g1575.Copyright_LorriVik_g1586(code);
                // fromColumn is measured before the from is moved, and every clause indent below
                // is computed from it.
                int fromColumn = _g290.ElvaLin_g306(code, fromIndex);
                // The from moves to a new line when the option asks for it, or whenever it does
                // not directly follow =. The break carries the line's indent plus one
                // _g1650._g1665.
                if (fromOnNewLine || _g1575._g1632(code, fromIndex - 1) != '=')
                {
                    code = code.Substring(0, fromIndex).TrimEnd() + "\r\n" + indent + _g1650._g1665 + code.Substring(fromIndex);
                    fromIndex = _g1575._g1617(code, fromKeyword, 0, true);
                }
                bool clauseFound = false;
                foreach (string clause in queryClauseStarts)
                {
                    int clauseIndex = fromIndex;
                    // Searching starts just past the from, so the query's own from is not counted
                    // as a clause.
                    while ((clauseIndex = _g1575._g1617(code, clause, clauseIndex + 1, true)) > -1)
                    {
                        if (AppCore._g43) return;

                        clauseFound = true;
                        if (clausesOnNewLines)
                        {
                            int clauseColumn = _g290.ElvaLin_g306(code, clauseIndex);

                            string clauseIndent;
                            // With the from on its own line, the count given to _g1575 with
                            // _g1650._g1665 is the clause's column minus the from's column plus
                            // one. Otherwise the plain difference is used, and one _g1650._g1665
                            // goes in front.
                            if (fromOnNewLine)
                                clauseIndent = _g1575.Copyright_LorriVik_g1636(clauseColumn + 1 - fromColumn, _g1650._g1665);
                            else
                                clauseIndent = _g1650._g1665 + _g1575.Copyright_LorriVik_g1636(clauseColumn - fromColumn, _g1650._g1665);

                            code = code.Substring(0, clauseIndex).TrimEnd() + "\r\n" + indent + clauseIndent + code.Substring(clauseIndex);
                            // The search resumes past the clause and the text just inserted, so
                            // the same clause is not found again.
                            clauseIndex = clauseIndex + clause.Length + "\r\n".Length + 2 + indent.Length + clauseIndent.Length;
                        }
                    }
                }

                if (clauseFound)
                {
                    int newLineIndex = code.Length;
                    // Breaks are taken from the last one backwards, and each tail is inserted at
                    // lineIndex + 1, so the pieces end up in their original order. For
                    // "A\r\nB\r\nC", A stays in code and B and C fill the next two lines.
                    while ((newLineIndex = _g1575._g1619(code, "\r\n", newLineIndex - 1, true)) > -1)
                    {
                        if (AppCore._g43) return;

                        string newLine = code.Substring(newLineIndex + "\r\n".Length);
                        lines.Insert(lineIndex + 1, newLine);
                        code = code.Substring(0, newLineIndex);

                        // a select clause followed by a braced block gets the block indented below it
                        if (_g1575.Copyright_LorriVik_g1591(newLine, 0, "select ", true, true))
                        {
                            // A select piece ending in a ) whose opening parenthesis is not on it
                            // continues onto the next line, so no block is reindented.
                            bool unbalanced = false;
                            if (newLine.EndsWith(')') && _g290.Copyright_LorriVik_g296(newLine, newLine.Length - 1) == -1)
                            {
                                unbalanced = true;
                            }
                            int closeBraceLine;
                            // lineIndex + 2 is the line after this select piece. If it starts with
                            // { and a closing } is found from lineIndex + 3, both braces take the
                            // select's indent and the lines between them get one _g1650._g1665
                            // more.
                            if (!unbalanced && lineIndex + 2 < lines.Count && _g1575.Copyright_LorriVik_g1591(lines[lineIndex + 2], 0, '{', true) &&
                              _g1840.Copyright_LorriVik_g1866(lines, "}", _g334.Local, lineIndex + 3, false, true, out closeBraceLine, ""))
                            {
                                string selectIndent = _g1575.Copyright_LorriVik_g1586(newLine);
                                lines[lineIndex + 2] = selectIndent + lines[lineIndex + 2].TrimStart();
                                lines[closeBraceLine] = selectIndent + lines[closeBraceLine].TrimStart();
                                for (int i = lineIndex + 3; i < closeBraceLine; i++)
                                {
                                    lines[i] = selectIndent + _g1650._g1665 + lines[i].TrimStart();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no clause start the split is undone, including the from's own line
                    // break.
                    code = originalCode;
                }
            }
            catch
            {
                code = originalCode;
            }
        }
    }

    /// <summary>
    /// Adds the missing item to each "group by": the range variable taken from the key is written
    /// before by. After the insertion the text no longer reads group by, so the next search does
    /// not return the same clause.
    /// </summary>
    private static void InsertGroupByVariable(ref string code)
    {
        int groupByIndex = -1;
        while ((groupByIndex = _g1575._g1617(code, "group by", groupByIndex + 1, false)) > -1)
        {
            if (AppCore._g43) return;

            int afterGroupBy = groupByIndex + "group by".Length;
            string key = _g798._g808(code, afterGroupBy);
            if (key.Length > 0)
            {
                int dotIndex = key.IndexOf('.');
                string variable;
                if (dotIndex == -1)
                {
                    // For a key written name = value, the value is used instead. When that value
                    // is a call, the word _g798._g807 reads from its parenthesised text becomes
                    // the key; failing that, the value itself is used.
                    int afterKey = _g558._g569(code, key, afterGroupBy) + key.Length;
                    if (afterKey < code.Length && _g1575._g1630(code, afterKey) == '=')
                    {
                        int equalsIndex = code.IndexOf('=', afterKey);
                        string value = _g798._g808(code, equalsIndex + 1);
                        int afterValue = _g558._g569(code, value, equalsIndex) + value.Length;
                        if (_g1575._g1630(code, afterValue) == '(')
                        {
                            int openIndex = code.IndexOf('(', afterValue);
                            string argument = _g798._g807(_g290._g292(code, openIndex), 0);
                            if (argument.Length > 0)
                            {
                                key = argument;
                            }
                            else
                            {
                                key = value;
                                dotIndex = key.IndexOf('.');
                            }
                        }
                        else
                        {
                            key = value;
                            dotIndex = key.IndexOf('.');
                        }
                    }
                }
                // The variable is the key's text before its first dot, so c.City gives c. A key of
                // new, which starts an anonymous key, gives no variable, and nothing is inserted.
                if (dotIndex > -1)
                    variable = key.Substring(0, dotIndex);
                else if (key != "new")
                    variable = key;
                else
                    variable = "";
                if (variable.Length > 0)
                {
                    // The variable goes in front of by, turning "group by c.City" into "group c by
                    // c.City".
                    int byIndex = _g1575._g1617(code, byKeyword, groupByIndex, false);
                    code = code.Insert(byIndex, variable + " ");
                }
            }
        }
    }

    /// <summary>
    /// Turns each operator from whereClauseOperators that appears in the current query into a
    /// method call on the parenthesised query. The first operator converted wraps the query as
    /// "(...)." and later ones chain with ".". Skip and Take get their argument in parentheses;
    /// Skip While, Take While and Where get a lambda on the range variable; the rest get "()". A
    /// Distinct followed by order by also has that clause turned into OrderBy/ThenBy calls.
    /// </summary>
    private static void ConvertAggregateOperators(ref string code, string rangeVariable, ref int fromIndex)
    {
        bool isWrapped = false;
        foreach (string extensionStr in whereClauseOperators)
        {
            // Each operator is looked up once, from fromIndex on, so only its first occurrence is
            // converted.
            int operatorIndex = _g1575._g1617(code, extensionStr, fromIndex, false);
            // Before the query is wrapped, the operator must pass _g290._g308 against fromIndex.
            // Once the query is wrapped, _g290._g309 is used instead, because the query then sits
            // inside the added parentheses.
            if (operatorIndex > 0 && (!isWrapped && _g290._g308(code, fromIndex, operatorIndex)
              || isWrapped && _g290._g309(code, fromIndex, operatorIndex)))
            {
                int afterOperator = operatorIndex + extensionStr.Length;
                char c = _g1575._g1630(code, afterOperator);
                // An operator name followed by =, < or > is a variable in an assignment or
                // comparison, so it is skipped.
                if (c != '=' && c != '<' && c != '>')
                {
                    // A name directly after select, where, into, order by or let is a value inside
                    // that clause, as in "select Count", so it is skipped.
                    string before = code.Substring(0, operatorIndex).TrimEnd();
                    if (!_g1575._g1592(before, before.Length - 1, selectKeyword, false, false)
                        && !_g1575._g1592(before, before.Length - 1, whereKeyword, false, false)
                        && !_g1575._g1592(before, before.Length - 1, intoKeyword, false, false)
                        && !_g1575._g1592(before, before.Length - 1, orderByKeyword, false, false)
                        && !_g1575._g1592(before, before.Length - 1, letKeyword, false, false))
                    {
                        // a Where operator is only handled when it follows another operator call
                        if (extensionStr == "Where")
                        {
                            // The operator before Where is recognised by the word just before the
                            // last parenthesised group, which must be "." plus a name in
                            // whereClauseOperators. An example is "...).Take(5) Where x > 1".
                            if (!before.EndsWith(')'))
                            {
                                continue;
                            }
                            int openIndex = _g290.Copyright_LorriVik_g296(before, before.Length - 1);
                            if (openIndex <= 0)
                            {
                                continue;
                            }
                            string previousWord = _g798._g805(before.Substring(0, openIndex).TrimEnd(), -1);

                            if (!previousWord.StartsWith('.') || !whereClauseOperators.Contains(previousWord.TrimStart('.')))
                            {
                                continue;
                            }
                        }

                        // An operator already followed by ( keeps its arguments; the others get
                        // arguments added.
                        if (c != '(')
                        {
                            if (extensionStr == "Skip" || extensionStr == "Skip While" || extensionStr == "Take" || extensionStr == "Take While" || extensionStr == "Where")
                            {
                                // The text after the operator is read as the value of "x =",
                                // starting at index 2, and the result is then located in code. For
                                // "Take 5", if the value read is 5, the inserts give "Take (5)",
                                // and removing the space gives "Take(5)".
                                string argument = _g1208._g1273("x =" + code.Substring(afterOperator), 2, ElvaLin_g1206.None);

                                if (argument.Length > 0)
                                {
                                    int argumentIndex = _g558._g569(code, argument, afterOperator);
                                    code = code.Insert(argumentIndex + argument.Length, ")");
                                    // Skip While, Take While and Where take a condition, so it
                                    // becomes a lambda whose parameter is the range variable. Skip
                                    // and Take keep their plain argument.
                                    if (extensionStr == "Skip While" || extensionStr == "Take While" || extensionStr == "Where")
                                    {
                                        code = code.Insert(argumentIndex, "(" + rangeVariable + " =>");
                                    }
                                    else
                                    {
                                        code = code.Insert(argumentIndex, "(");
                                    }

                                    if (code[argumentIndex - 1] == ' ')
                                        code = code.Remove(argumentIndex - 1, 1);
                                }
                            }
                            else
                            {
                                // Other operators take no argument and get "()".
                                code = code.Insert(afterOperator, "()");
                            }
                        }

                        // The space before the operator is removed so the dot attaches directly.
                        // operatorIndex follows every edit, so it still points at the operator
                        // name.
                        if (code[operatorIndex - 1] == ' ')
                        {
                            code = code.Remove(operatorIndex - 1, 1);
                            operatorIndex--;
                        }
                        // The first converted operator closes the query with ")." in front of
                        // itself and opens "(" at the from; later operators only need a dot. For
                        // example, "tempFrom x in xs select x Take 5" becomes "(tempFrom x in xs
                        // select x).Take(5)".
                        if (isWrapped)
                        {
                            code = code.Insert(operatorIndex, ".");
                            operatorIndex++;
                        }
                        else
                        {
                            isWrapped = true;
                            code = code.Insert(operatorIndex, ").");
                            operatorIndex += ").".Length;
                            code = code.Insert(fromIndex, "(");
                            operatorIndex++;
                        }
                        // The inserted ( moved the from by one. fromIndex is found again through
                        // its tempFrom marker and reaches the caller through the ref parameter.
                        fromIndex = _g1575._g1617(code, tempFrom, fromIndex, false);

                        if (extensionStr == "Take While")
                        {
                            code = _g1575._g1608(code, ".Take While", ".TakeWhile", true, true);
                        }
                        else if (extensionStr == "Skip While")
                        {
                            code = _g1575._g1608(code, ".Skip While", ".SkipWhile", true, true);
                        }
                        else if (extensionStr == "Distinct")
                        {
                            // After Distinct(), the text from its closing parenthesis is compared
                            // with ")" plus order by, both passed through _g558._g562. When they
                            // match, the order by clause that follows is rewritten as calls.
                            int openIndex = code.IndexOf('(', operatorIndex);
                            if (openIndex > -1)
                            {
                                int closeIndex = _g290._g295(code, openIndex);
                                if (_g558.Copyright_LorriVik_g566(_g558._g562(code.Substring(closeIndex)), ")" + _g558._g562(orderByKeyword)))
                                {
                                    int orderByIndex = _g1575._g1617(code, orderByKeyword, closeIndex, false);
                                    string orderByClause = GetOrderByClause(code, orderByIndex);
                                    // orderKeys is the clause without its keyword, and each
                                    // comma-separated key gives one call.
                                    string orderKeys = orderByClause.Substring(orderByKeyword.Length).TrimStart();
                                    if (orderKeys.Length > 0)
                                    {
                                        List<string> keys = _g1575.Copyright_LorriVik_g1611(orderKeys, ',', false);

                                        string orderCalls = "";
                                        // The first key gives OrderBy or OrderByDescending, and
                                        // later keys give ThenBy or ThenByDescending, each with a
                                        // lambda mapping the key to itself. "order by Name
                                        // descending, Age" becomes ".OrderByDescending(Name =>
                                        // Name).ThenBy(Age => Age)". The direction word and the
                                        // space before it are cut off by length.
                                        string firstKey = keys[0].Trim();

                                        if (_g1575._g1592(firstKey, firstKey.Length - 1, descendingKeyword, false, false))
                                        {
                                            string key = firstKey.Substring(0, firstKey.Length - descendingKeyword.Length - 1);
                                            orderCalls = ".OrderByDescending(" + key + " => " + key + ")";
                                        }
                                        else if (_g1575._g1592(firstKey, firstKey.Length - 1, ascendingKeyword, false, false))
                                        {
                                            string key = firstKey.Substring(0, firstKey.Length - ascendingKeyword.Length - 1);
                                            orderCalls = ".OrderBy(" + key + " => " + key + ")";
                                        }
                                        else
                                        {
                                            orderCalls = ".OrderBy(" + firstKey + " => " + firstKey + ")";
                                        }

                                        for (int i = 1; i < keys.Count; i++)
                                        {
                                            string nextKey = keys[i].Trim();
                                            if (_g1575._g1592(nextKey, nextKey.Length - 1, descendingKeyword, false, false))
                                            {
                                                string key = nextKey.Substring(0, nextKey.Length - descendingKeyword.Length - 1);
                                                orderCalls = orderCalls + ".ThenByDescending(" + key + " => " + key + ")";
                                            }
                                            else if (_g1575._g1592(nextKey, nextKey.Length - 1, ascendingKeyword, false, false))
                                            {
                                                string key = nextKey.Substring(0, nextKey.Length - ascendingKeyword.Length - 1);
                                                orderCalls = orderCalls + ".ThenBy(" + key + " => " + key + ")";
                                            }
                                            else
                                            {
                                                orderCalls = orderCalls + ".ThenBy(" + nextKey + " => " + nextKey + ")";
                                            }
                                        }

                                        // The clause is replaced over exactly its own length, as
                                        // GetOrderByClause returned it starting at orderByIndex.
                                        code = _g558._g563(code, orderByIndex, orderByClause.Length, orderCalls);
                                    }
                                    // Removing the space before the calls attaches them to
                                    // Distinct().
                                    if (code[orderByIndex - 1] == ' ')
                                        code = code.Remove(orderByIndex - 1, 1);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts the first Aggregate in code that has an Into at its own level followed by a
    /// function call. The function is called on a parenthesised from query, and a select of the
    /// range variable is added when the query has neither select nor group. When the parameter read
    /// is x, "Aggregate x In xs Into Sum(x.Value)" comes out in outline as "(from x In xs Select
    /// x).Sum(x =&gt; x.Value)". With "Into total = Sum(...)", the result begins "Let total =
    /// (from".
    /// </summary>
    private static void ConvertAggregate(ref string code)
    {
        int aggregateIndex = _g1575._g1617(code, aggregateKeyword, 0, false);
        if (aggregateIndex > -1)
        {
            int afterAggregate = aggregateIndex + aggregateKeyword.Length;
            if (afterAggregate < code.Length)
            {
                char c = _g1575._g1630(code, afterAggregate);
                // An aggregate word followed by one of these characters, or by one _g1208._g1297
                // accepts, is not an Aggregate clause. IsQueryFrom applies the same test to from.
                if (!_g1208._g1297(c) && c != '.' && c != ',' && c != '(' && c != ')' && c != '{' && c != '}')
                {
                    int intoIndex = -1;
                    int searchIndex = aggregateIndex;
                    // The Into used is the first one that passes _g290._g308 against the
                    // Aggregate's position, so an Into inside a nested expression is not taken.
                    while ((searchIndex = _g1575._g1617(code, intoKeyword, searchIndex + 1, false)) > -1)
                    {
                        if (_g290._g308(code, aggregateIndex, searchIndex))
                        {
                            intoIndex = searchIndex;
                            break;
                        }
                    }

                    if (intoIndex > -1)
                    {
                        string alias;
                        string function = _g798._g807(code, intoIndex + intoKeyword.Length);
                        int functionIndex = _g558._g569(code, function, intoIndex + intoKeyword.Length);
                        int afterFunction = functionIndex + function.Length;

                        // For "Into total = Sum(...)", the alias and = are removed, plus one
                        // following space, and the function is read again. The rest of the method
                        // then sees a plain Into Sum(...), while alias remembers total.
                        if (_g1575._g1630(code, afterFunction) == '=')
                        {
                            int equalsIndex = code.IndexOf('=', afterFunction);
                            alias = function;
                            code = code.Remove(functionIndex, 1 + equalsIndex - functionIndex);

                            if (code[functionIndex] == ' ')
                            {
                                code = code.Remove(functionIndex, 1);
                            }

                            function = _g798._g807(code, intoIndex + intoKeyword.Length);
                            functionIndex = _g558._g569(code, function, intoIndex + intoKeyword.Length);
                            afterFunction = functionIndex + function.Length;
                        }
                        else
                        {
                            alias = "";
                        }

                        if (_g1575._g1630(code, afterFunction) == '(')
                        {
                            int openIndex = code.IndexOf('(', functionIndex);
                            int closeIndex = _g290._g295(code, openIndex);
                            if (closeIndex > -1)
                            {
                                string argument = _g290._g292(code, openIndex, closeIndex);
                                if (argument.Length > 0)
                                {
                                    argument = _g1208._g1283(argument);
                                    string parameter = "";
                                    // The parameter is chosen as in ParseIntoAliases, with one
                                    // more case: for an argument starting with !, the parameter is
                                    // read from position 1.
                                    if (argument.EndsWith(')') && (_g558._g565(argument, "System.") || _g558._g565(argument, "CType(") || _g558._g565(argument, "DirectCast(")))
                                    {
                                        int argumentOpen = _g290.Copyright_LorriVik_g296(argument, argument.Length - 1);
                                        if (argumentOpen > -1)
                                            parameter = _g798._g807(_g290._g292(argument, argumentOpen, argument.Length - 1), 0);
                                    }
                                    else if (argument.StartsWith('!'))
                                    {
                                        parameter = _g798._g807(argument, 1);
                                    }
                                    else
                                    {
                                        parameter = _g798._g807(argument, 0);
                                    }
                                    if (parameter.Length > 0)
                                    {
                                        // The parameter and arrow go just after the opening
                                        // parenthesis: Sum(x.Value) becomes Sum(x => x.Value) when
                                        // the parameter read is x.
                                        code = code.Insert(openIndex + 1, parameter + " => ");
                                    }
                                }

                                // The Into keyword together with the character on each side of it
                                // (intoKeyword.Length + 2 characters from intoIndex - 1) becomes
                                // ")." so that the function is called on the query.
                                code = _g558._g563(code, intoIndex - 1, intoKeyword.Length + 2, ").");
                                int selectIndex = _g1575._g1617(code, selectKeyword, aggregateIndex, false);
                                int groupIndex = _g1575._g1617(code, groupKeyword, aggregateIndex, false);
                                // When neither select nor group appears before the Into position,
                                // " Select " plus the range variable is inserted there, ahead of
                                // the new closing parenthesis.
                                if (selectIndex == -1 || selectIndex > intoIndex)
                                {
                                    if (groupIndex == -1 || groupIndex > intoIndex)
                                    {
                                        string rangeVariable = _g798._g808(code, aggregateIndex + aggregateKeyword.Length);
                                        if (rangeVariable.Length > 0)
                                        {
                                            code = code.Insert(intoIndex - 1, " Select " + rangeVariable);
                                        }
                                    }
                                }
                                _g1575._g1618(ref code);
                                // With an alias, the Aggregate keyword becomes "Let alias = (from"
                                // and the method returns. Otherwise it becomes "(from".
                                if (alias.Length > 0)
                                {
                                    code = _g558._g563(code, aggregateIndex, aggregateKeyword.Length, "Let " + alias + " = (" + fromKeyword);
                                    return;
                                }
                                code = _g558._g563(code, aggregateIndex, aggregateKeyword.Length, "(" + fromKeyword);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adjusts a range variable's declaration and passes its type on. "x As Type" becomes "Type x".
    /// For "x In source", the element type of source is looked up. Failing that, a source whose
    /// type is an IList gets " As object" after the variable, and a DataTable source gets
    /// ".AsEnumerable()" after it.
    /// </summary>
    private static void ConvertFromVariableType(ref string code, Copyright_LorriVik_g2281 context, string rangeVariable, int fromIndex)
    {
        int variableIndex = _g558._g569(code, rangeVariable, fromIndex + fromKeyword.Length);
        int afterVariable = variableIndex + rangeVariable.Length;
        if (afterVariable >= code.Length)
            return;

        // The declaration length is computed with single spaces. "x As Customer" covers 13
        // characters and becomes "Customer x".
        if (_g1575.Copyright_LorriVik_g1591(code, afterVariable, _g1687._g1690, true, true))
        {
            int asIndex = _g1575._g1617(code, _g1687._g1690, fromIndex, true);
            string typeName = _g1208._g1273(code, asIndex + _g1687._g1690.Length, ElvaLin_g1206.None).Trim();
            string declaration = rangeVariable + " " + _g1687._g1690 + " " + typeName;
            code = _g558._g563(code, variableIndex, declaration.Length, typeName + " " + rangeVariable);
            string baseType, typeArguments, typeSuffix;
            _g1208.Copyright_LorriVik_g1251(typeName, out baseType, out typeArguments, out typeSuffix);
            // The variable's base type, type arguments and suffix go to _g2820._g2018._g2873
            // together with a value taken from context.
            _g2820._g2018._g2873(rangeVariable, context.Copyright_LorriVik_g2311._g3152, baseType, typeArguments, typeSuffix, false, false, true, false);
            return;
        }

        if (_g1575.Copyright_LorriVik_g1591(code, afterVariable, "In ", true, true))
        {
            int sourceStart = _g558._g569(code, " In ", afterVariable) + " In ".Length;
            string source = _g1208._g1273(code, sourceStart - 1, ElvaLin_g1206.None).Trim();
            int sourceIndex = _g558._g569(code, source, sourceStart);
            int afterSource = sourceIndex + source.Length;
            string elementType, elementTypeArguments, elementTypeSuffix;
            // When _g2820._g2018._g2885 finds an element type for the source, that type is passed
            // on and the text is left unchanged.
            if (_g2820._g2018._g2885(source, out elementType, out elementTypeArguments, out elementTypeSuffix))
            {
                _g2820._g2018._g2873(rangeVariable, context.Copyright_LorriVik_g2311._g3152, elementType, elementTypeArguments, elementTypeSuffix, false, false, true, false);
                return;
            }
            string sourceType, sourceTypeSuffix, sourceTypeDetail;
            // Otherwise the source's own type is looked up through _g1442._g144, and only a result
            // with an empty suffix is used.
            if (_g1442._g144(source, out sourceType, out sourceTypeSuffix, out sourceTypeDetail, false, false) && sourceTypeSuffix.Length == 0)
            {
                if (_g1442._g1545(sourceType, "System.Collections.IList"))
                {
                    code = code.Insert(afterVariable, " As object");
                    return;
                }
                if (_g1442._g1545(sourceType, "System.Data.DataTable") && sourceIndex > -1)
                {
                    code = code.Insert(afterSource, ".AsEnumerable()");
                }
            }
        }
    }

    /// <summary>
    /// Prepares the key of a "group ... by key into" clause. Several comma-separated keys become
    /// one anonymous object. A key written "name = value" loses its "name =", and that name is
    /// returned. Otherwise the returned value is the possibly rewritten key text. intoIndex and
    /// endIndex are shifted to match each edit.
    /// </summary>
    private static string ConvertGroupByExpression(ref string code, int keyStart, ref string keyExpression, ref int intoIndex, ref int endIndex)
    {
        List<string> keys = _g1575.Copyright_LorriVik_g1611(keyExpression, ',', false);

        // A key that _g798._g803 accepts is written as is. Others are written as name = key, with
        // the name taken from GetImpliedMemberName.
        if (keys.Count > 1)
        {
            string anonymousKey = "new {";

            for (int i = 0; i < keys.Count; i++)
            {
                if (i > 0)
                {
                    anonymousKey += ", ";
                }

                if (_g798._g803(keys[i].Trim()))
                {
                    anonymousKey += keys[i].Trim();
                }
                else
                {
                    string memberName = GetImpliedMemberName(keys[i].Trim());
                    anonymousKey = anonymousKey + memberName + " = " + keys[i].Trim();
                }
            }

            anonymousKey += "}";

            code = _g1575._g1608(code, keyExpression, anonymousKey, false, false);
            // Indices after keyStart move by the change in length. "a, b" (4 characters) becoming
            // "new {a, b}" (10 characters) moves intoIndex and endIndex by 6.
            int shift = anonymousKey.Length - keyExpression.Length;
            keyExpression = anonymousKey;

            if (intoIndex > keyStart)
            {
                intoIndex = intoIndex + shift;
            }
            if (endIndex > keyStart)
            {
                endIndex = endIndex + shift;
            }
        }

        // For " k = c.City" at keyStart, 4 characters are removed, leaving " c.City", and k is
        // returned. A space is inserted when none remains, and indices after keyStart move back by
        // the net amount.
        int equalsIndex = code.IndexOf('=', keyStart);
        if (equalsIndex > -1 && equalsIndex < intoIndex)
        {
            string keyName = code.Substring(keyStart, equalsIndex - keyStart).Trim();
            if (_g798._g803(keyName))
            {
                int removedLength = 1 + equalsIndex - keyStart;
                code = code.Remove(keyStart, removedLength);

                if (code[keyStart] != ' ')
                {
                    code = code.Insert(keyStart, " ");
                    removedLength--;
                }
                if (endIndex > keyStart)
                {
                    endIndex = endIndex - removedLength;
                }
                if (intoIndex > keyStart)
                {
                    intoIndex = intoIndex - removedLength;
                }
                return keyName;
            }
            return keyExpression;
        }
        return keyExpression;
    }

    /// <summary>
    /// Decides whether a from starts a query. Text must follow it, and the next character must be
    /// neither one that _g1208._g1297 accepts nor one of . , ( ) { }. So from. and from( are not
    /// treated as queries.
    /// </summary>
    private static bool IsQueryFrom(string code, int fromIndex)
    {
        if (fromIndex + fromKeyword.Length >= code.Length)
            return false;

        char c = _g1575._g1630(code, fromIndex + fromKeyword.Length);
        if (_g1208._g1297(c))
            return false;

        if (c == '.' || c == ',' || c == '(' || c == ')' || c == '{' || c == '}')
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Splits the text between the braces at openIndex and closeIndex into trimmed members at
    /// commas. Once a member contains "= From", the remaining parts are joined back onto it, so the
    /// commas inside the nested query stay in one member. "A = x, B = From y In ys, z In zs" gives
    /// "A = x" and "B = From y In ys, z In zs".
    /// </summary>
    private static List<string> SplitInitializerMembers(string code, int openIndex, int closeIndex)
    {
        List<string> parts = _g1575.Copyright_LorriVik_g1611(code.Substring(openIndex + 1, closeIndex - openIndex - 1), ',', false);

        List<string> members = new List<string>();

        for (int i = 0; i < parts.Count; i++)
        {
            string member = parts[i].Trim();
            if (i < parts.Count - 1 && _g1575._g1614(member, "= From", 0, false) > -1)
            {
                for (int j = i + 1; j < parts.Count; j++)
                {
                    member = member + ", " + parts[j].Trim();
                }
                members.Add(member);
                break;
            }
            members.Add(member);
        }

        return members;
    }

    /// <summary>
    /// When several comma-separated items sit between group and by, they become one anonymous
    /// object: "group a, b by k" becomes "group new {a, b} by k". A by that directly follows group
    /// has no items and is left alone.
    /// </summary>
    private static void WrapGroupedItems(ref string code, int byIndex, int intoIndex)
    {
        if (byIndex > -1 && !_g1575._g1592(code, byIndex - 1, groupKeyword, true, false))
        {
            int groupIndex = _g1575._g1620(code, groupKeyword, byIndex, false);
            if (groupIndex > -1)
            {
                int itemsStart = groupIndex + groupKeyword.Length;
                string items = code.Substring(itemsStart, byIndex - itemsStart).Trim();
                if (items.Length > 0 && _g1575.Copyright_LorriVik_g1611(items, ',', false).Count > 1)
                {
                    int itemsLength = byIndex - itemsStart;
                    string anonymousItems = " new {" + items + "} ";
                    code = _g558._g563(code, itemsStart, itemsLength, anonymousItems);
                }
            }
        }
    }

    /// <summary>
    /// Builds the select that closes a query without one. A single identifier is selected directly,
    /// and several become an anonymous object. Any name in selectIntoMembers is written as
    /// tempSelectInto.name. Identifiers c and total, with total projected, give " select new {c,
    /// tempSelectInto.total }".
    /// </summary>
    private static void AppendFinalSelect(ref string code, List<string> identifiers, List<string> selectIntoMembers, int fromIndex)
    {
        string selectClause;
        if (identifiers.Count == 1)
        {
            if (selectIntoMembers.Contains(identifiers[0]))
                selectClause = " select " + tempSelectInto + "." + identifiers[0];
            else
                selectClause = " select " + identifiers[0];
        }
        else
        {
            selectClause = " select new {";
            for (int j = 0; j < identifiers.Count; j++)
            {
                if (j > 0)
                    selectClause += ", ";
                if (selectIntoMembers.Contains(identifiers[j]))
                    selectClause = selectClause + tempSelectInto + "." + identifiers[j];
                else
                    selectClause += identifiers[j];
            }
            selectClause += " }";
        }

        int insertIndex = FindSelectInsertIndex(code, fromIndex);

        if (insertIndex == code.Length)
        {
            code = code + selectClause;
            return;
        }
        code = code.Insert(insertIndex, selectClause);
    }

    /// <summary>
    /// Writes let clauses after the Into list so that the key and the aliases can still be used
    /// once the group is named by groupVariable. A single key gives "let key = g.Key". An anonymous
    /// key gives one let per member. Each alias then adds its own let through AppendLet.
    /// </summary>
    private static void InsertGroupLets(ref string code, int groupIndex, string keyName, List<string> keyMembers, List<IntoAlias> aliases, int endIndex, string groupVariable)
    {
        string letClauses = "";
        if (keyName.Length > 0)
        {
            string keyLet = "let " + keyName + " = " + groupVariable + ".Key ";
            // The key let is written when the key name appears anywhere after the Into list. It is
            // also written when no select follows at the query's level, because AppendFinalSelect
            // will then project identifiers, which include the key name.
            if (_g1575._g1617(code, keyName, endIndex, false) > -1)
            {
                letClauses += keyLet;
            }
            else
            {
                bool selectFound = false;
                int selectIndex = endIndex;
                while ((selectIndex = _g1575._g1617(code, selectKeyword, selectIndex + 1, false)) > -1)
                {
                    if (_g290._g308(code, groupIndex, selectIndex))
                    {
                        selectFound = true;
                        break;
                    }
                }
                if (!selectFound)
                {
                    letClauses += keyLet;
                }
            }
        }
        else
        {
            // An anonymous key gives one let per member, read through Key, for example "let City =
            // g.Key.City".
            foreach (string keyMember in keyMembers)
                letClauses = letClauses + "let " + keyMember + " = " + groupVariable + ".Key." + keyMember + " ";
        }

        foreach (IntoAlias alias in aliases)
        {
            alias.AppendLet(ref letClauses, groupVariable);
        }

        // The lets are trimmed and prefixed with one space, then inserted just after the Into
        // list's last character. ConvertGroupClause replaces that list afterwards.
        letClauses = " " + letClauses.TrimEnd();

        code = code.Insert(endIndex + 1, letClauses);
    }

    /// <summary>
    /// Walks the comma-separated assignments of one let clause. A type written after a variable is
    /// removed, each variable joins identifiers, a "==" after the variable is cut to "=", and each
    /// separating comma becomes a new let. "let a = 1, b = 2" becomes "let a = 1 let b = 2". The
    /// walk stops at the first variable without = or the first value without a comma after it.
    /// </summary>
    private static void ConvertLetClause(ref string code, int letIndex, List<string> identifiers)
    {
        int index = letIndex + letKeyword.Length;
        while (true)
        {
            if (AppCore._g43) return;

            string variable = _g1208._g1273(code, index - 1, ElvaLin_g1206.None).Trim();
            if (variable.Length == 0)
                break;

            int afterVariable = _g558._g569(code, variable, index) + variable.Length;
            // The "As Type" after the variable is removed, because C# let declares no type.
            if (_g1575.Copyright_LorriVik_g1591(code, afterVariable, _g1687._g1690 + " ", true, true))
            {
                int typeIndex = _g1575._g1614(code, _g1687._g1690, afterVariable, true) + _g1687._g1690.Length;
                string typeName = _g798._g808(code, typeIndex);
                int afterType = _g558._g569(code, typeName, typeIndex) + typeName.Length;
                code = code.Remove(afterVariable, afterType - afterVariable);
            }
            if (_g1575._g1630(code, afterVariable) != '=')
                break;
            if (!identifiers.Contains(variable))
                identifiers.Add(variable);
            int equalsIndex = code.IndexOf('=', afterVariable);
            // convert == to =:
            if (equalsIndex + 1 < code.Length && code[equalsIndex + 1] == '=')
            {
                code = code.Remove(equalsIndex + 1, 1);
            }
            string value = _g1208._g1273(code, equalsIndex, ElvaLin_g1206.None);
            afterVariable = _g558._g569(code, value, equalsIndex) + value.Length;
            if (_g1575._g1630(code, afterVariable) != ',')
                break;

            int commaIndex = code.IndexOf(',', afterVariable);
            string letText;
            if (code[commaIndex + 1] == ' ')
                letText = " let";
            else
                letText = " let ";
            // The comma is replaced by " let", with a trailing space only when none already
            // follows.
            code = _g558._g563(code, commaIndex, 1, letText);

            // index resumes right after the let just written, where the next variable starts.
            index = code.IndexOf(letText, afterVariable) + letText.Length;
        }
    }

    /// <summary>
    /// Walks the comma-separated range variables of an inner from clause, typing each one through
    /// ConvertFromVariableType. Each variable followed by in joins identifiers, and each comma
    /// after a source becomes a new from: "from x In a, y In b" becomes "from x In a from y In b".
    /// </summary>
    private static void ConvertFromClause(ref string code, Copyright_LorriVik_g2281 context, int fromIndex, List<string> identifiers)
    {
        int index = fromIndex + fromKeyword.Length;
        while (true)
        {
            if (AppCore._g43) return;

            string variable = _g1208._g1273(code, index - 1, ElvaLin_g1206.None).Trim();
            if (variable.Length == 0)
                break;

            ConvertFromVariableType(ref code, context, variable, fromIndex);
            int afterVariable = _g558._g569(code, variable, index) + variable.Length;
            // A variable not followed by in ends the clause.
            if (!_g1575.Copyright_LorriVik_g1591(code, afterVariable, inKeyword, true, false))
            {
                break;
            }

            if (!identifiers.Contains(variable))
                identifiers.Add(variable);

            int sourceStart = _g1575._g1617(code, inKeyword, afterVariable, false) + inKeyword.Length;
            string source = _g1208._g1273(code, sourceStart, ElvaLin_g1206.None);
            afterVariable = _g558._g569(code, source, sourceStart) + source.Length;
            if (_g1575._g1630(code, afterVariable) != ',')
            {
                break;
            }

            int commaIndex = code.IndexOf(',', afterVariable);
            string fromText;
            if (code[commaIndex + 1] == ' ')
                fromText = " from";
            else
                fromText = " from ";
            code = _g558._g563(code, commaIndex, 1, fromText);

            index = code.IndexOf(fromText, afterVariable) + fromText.Length;
        }
    }

    /// <summary>
    /// In a "Select new {...}" list, handles a member that applies a LINQ extension to a name from
    /// identifiers. If the member ends with the extension name, it gets "()". If the name also
    /// starts the member, the member gets an explicit name as well. "g.Count" becomes "Count =
    /// g.Count()". The braces' content is replaced only when changed is still true at the end.
    /// </summary>
    private static void ConvertSelectMembers(ref string code, List<string> identifiers, int selectIndex)
    {
        if (selectIndex >= code.Length)
            return;

        if (_g1575.Copyright_LorriVik_g1591(code, selectIndex, "Select new {", false, true))
        {
            int openIndex = code.IndexOf('{', selectIndex);
            int closeIndex = _g290._g295(code, openIndex);
            if (closeIndex > -1)
            {
                string members = _g290._g292(code, openIndex, closeIndex);
                if (members.Length > 0)
                {
                    List<string> memberList = _g1575.Copyright_LorriVik_g1611(members, ',', false);

                    string convertedMembers = "";
                    bool changed = false;

                    for (int i = 0; i < memberList.Count; i++)
                    {
                        if (i > 0)
                            convertedMembers += ", ";

                        string member = memberList[i].Trim();

                        if (member.IndexOf('.') > -1)
                        {
                            int identifierIndex = -1;
                            foreach (string identifier in identifiers)
                            {
                                // The first identifier found followed by a dot is used. The word
                                // after its dot is compared with s_LINQExtensions.
                                identifierIndex = _g1575._g1617(member, identifier + ".", 0, false);
                                if (identifierIndex > -1)
                                    break;
                            }
                            if (identifierIndex > -1)
                            {
                                int dotIndex = member.IndexOf('.', identifierIndex);
                                string methodName = _g798._g807(member, dotIndex + 1);

                                if (methodName.Length > 0)
                                {
                                    foreach (string extension in s_LINQExtensions)
                                    {
                                        if (methodName == extension)
                                        {
                                            if (dotIndex + 1 + methodName.Length == member.Length)
                                            {
                                                changed = true;
                                                member = member + "()";
                                            }
                                            // Only a member that starts with the identifier is
                                            // given a name; otherwise just "()" is added.
                                            if (identifierIndex != 0)
                                                break;

                                            changed = true;
                                            member = methodName + " = " + member;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // A member with nothing readable after the identifier and dot
                                    // abandons the whole rewrite. changed is cleared and the loop
                                    // ends, so the list stays as it was, including members already
                                    // changed.
                                    changed = false;
                                    break;
                                }
                            }
                        }
                        convertedMembers += member;
                    }

                    if (changed)
                    {
                        code = _g558._g563(code, openIndex + 1, closeIndex - openIndex - 1, convertedMembers);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the next clause of the query at fromIndex after searchIndex. Each keyword is searched
    /// forward, and _g290._g307 relates each hit to fromIndex. A hit reported as FirstEqualsSecond
    /// becomes that keyword's candidate, subject to its exclusions. A hit reported as
    /// SecondIsOutsideOfFirst is recorded as the earliest outside hit, and any other hit is
    /// skipped. The earliest candidate wins and is returned with its index in clauseIndex; one at
    /// or past the outside hit gives LINQNone.
    /// </summary>
    private static eFromClauseType FindNextClause(string code, int searchIndex, int fromIndex, out int clauseIndex)
    {
        clauseIndex = -1;

        int outerClauseIndex = -1;

        // Each keyword search begins two characters past searchIndex, so the clause at searchIndex
        // itself is not found again.
        int fromClauseIndex = searchIndex + 1;
        while ((fromClauseIndex = _g1575._g1617(code, fromKeyword, fromClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, fromClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                // outerClauseIndex keeps the earliest outside hit among all keywords. The hit also
                // stays in its keyword's variable, so the checks at the end must reject it.
                if (outerClauseIndex != -1 && fromClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = fromClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                // A from right after select starts a value, not a clause, and the search continues
                // past it.
                string before = code.Substring(0, fromClauseIndex).TrimEnd();
                if (!_g1575._g1592(before, before.Length - 1, selectKeyword, false, false))
                {
                    break;
                }
            }
        }

        int selectClauseIndex = searchIndex + 1;
        while ((selectClauseIndex = _g1575._g1617(code, selectKeyword, selectClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, selectClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && selectClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = selectClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                break;
            }
        }

        int whereClauseIndex = searchIndex + 1;
        while ((whereClauseIndex = _g1575._g1617(code, whereKeyword, whereClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, whereClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && whereClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = whereClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                break;
            }
        }

        int orderByClauseIndex = searchIndex + 1;
        while ((orderByClauseIndex = _g1575._g1617(code, orderByKeyword, orderByClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, orderByClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && orderByClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = orderByClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                break;
            }
        }

        int letClauseIndex = searchIndex + 1;
        while ((letClauseIndex = _g1575._g1617(code, letKeyword, letClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, letClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && letClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = letClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                break;
            }
        }

        int joinClauseIndex = searchIndex + 1;
        while ((joinClauseIndex = _g1575._g1617(code, joinKeyword, joinClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, joinClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && joinClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = joinClauseIndex;
                break;
            }
            // A join that follows group is part of a group join, which has its own search below.
            if (position == _g289.FirstEqualsSecond && !_g1575._g1592(code, joinClauseIndex - 1, groupKeyword, true, false))
            {
                break;
            }
        }

        int groupJoinClauseIndex = searchIndex + 1;
        while ((groupJoinClauseIndex = _g1575._g1617(code, "group join", groupJoinClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, groupJoinClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && groupJoinClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = groupJoinClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                break;
            }
        }

        int groupClauseIndex = searchIndex + 1;
        while ((groupClauseIndex = _g1575._g1617(code, groupKeyword, groupClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, groupClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && groupClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = groupClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                // a group keyword that follows another clause keyword is not a group clause of its own
                string before = code.Substring(0, groupClauseIndex).TrimEnd();
                // Also excluded are a group followed by a dot, which is a member access, and the
                // start of group join, which the group join search covers.
                if (!before.EndsWith(',')
                    && !before.EndsWith('{') && !before.EndsWith('=')
                    && !_g1575._g1592(before, before.Length - 1, selectKeyword, false, false)
                    && !_g1575._g1592(before, before.Length - 1, whereKeyword, false, false)
                    && !_g1575._g1592(before, before.Length - 1, intoKeyword, false, false)
                    && !_g1575._g1592(before, before.Length - 1, inKeyword, false, false)
                    && !_g1575._g1592(before, before.Length - 1, letKeyword, false, false)
                    && (groupClauseIndex + groupKeyword.Length >= code.Length || code[groupClauseIndex + groupKeyword.Length] != '.')
                    && !_g1575.Copyright_LorriVik_g1591(code, groupClauseIndex, groupKeyword + " " + joinKeyword, false, false))
                {
                    break;
                }
            }
        }

        int distinctClauseIndex = searchIndex + 1;
        while ((distinctClauseIndex = _g1575._g1617(code, distinctKeyword, distinctClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, distinctClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && distinctClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = distinctClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                // A Distinct at this level that comes before every other candidate ends the walk,
                // leaving it to ConvertAggregateOperators. A later Distinct is ignored here. Skip
                // and Take below follow the same rule.
                if (!IsFirst(distinctClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
                    break;
                return eFromClauseType.LINQNone;
            }
        }

        int skipClauseIndex = searchIndex + 1;
        while ((skipClauseIndex = _g1575._g1617(code, "Skip", skipClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, skipClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && skipClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = skipClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                if (!IsFirst(skipClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
                    break;
                return eFromClauseType.LINQNone;
            }
        }

        int takeClauseIndex = searchIndex + 1;
        while ((takeClauseIndex = _g1575._g1617(code, "Take", takeClauseIndex + 1, false)) > -1)
        {
            _g289 position = _g290._g307(code, fromIndex, takeClauseIndex);
            if (position == _g289.SecondIsOutsideOfFirst)
            {
                if (outerClauseIndex != -1 && takeClauseIndex >= outerClauseIndex)
                    break;
                outerClauseIndex = takeClauseIndex;
                break;
            }
            if (position == _g289.FirstEqualsSecond)
            {
                if (!IsFirst(takeClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
                    break;
                return eFromClauseType.LINQNone;
            }
        }

        // Candidates are tested in this order, so a tie goes to the earlier test.
        if (IsFirst(fromClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
        {
            if (outerClauseIndex > -1 && fromClauseIndex >= outerClauseIndex)
                return eFromClauseType.LINQNone;
            // A from right after a comma or = belongs to a value, as in "x = from ...", and ends
            // the walk.
            char previous = _g1575._g1632(code, fromClauseIndex - 1);
            if (previous == ',')
                return eFromClauseType.LINQNone;
            if (previous == '=')
                return eFromClauseType.LINQNone;
            clauseIndex = fromClauseIndex;
            return eFromClauseType.LINQFrom;
        }
        if (IsFirst(groupClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
        {
            if (outerClauseIndex > -1 && groupClauseIndex >= outerClauseIndex)
                return eFromClauseType.LINQNone;
            clauseIndex = groupClauseIndex;
            return eFromClauseType.LINQGroup;
        }
        if (IsFirst(groupJoinClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
        {
            if (outerClauseIndex > -1 && groupJoinClauseIndex >= outerClauseIndex)
                return eFromClauseType.LINQNone;
            clauseIndex = groupJoinClauseIndex;
            return eFromClauseType.LINQGroupJoin;
        }
        if (IsFirst(joinClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
        {
            if (outerClauseIndex > -1 && joinClauseIndex >= outerClauseIndex)
                return eFromClauseType.LINQNone;
            clauseIndex = joinClauseIndex;
            return eFromClauseType.LINQJoin;
        }
        if (IsFirst(letClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
        {
            if (outerClauseIndex > -1 && letClauseIndex >= outerClauseIndex)
                return eFromClauseType.LINQNone;
            clauseIndex = letClauseIndex;
            return eFromClauseType.LINQLet;
        }
        if (IsFirst(orderByClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
        {
            if (outerClauseIndex > -1 && orderByClauseIndex >= outerClauseIndex)
                return eFromClauseType.LINQNone;
            clauseIndex = orderByClauseIndex;
            return eFromClauseType.LINQOrderBy;
        }
        if (IsFirst(selectClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
        {
            if (outerClauseIndex > -1 && selectClauseIndex >= outerClauseIndex)
                return eFromClauseType.LINQNone;
            clauseIndex = selectClauseIndex;
            return eFromClauseType.LINQSelect;
        }
        if (IsFirst(whereClauseIndex, fromClauseIndex, groupClauseIndex, groupJoinClauseIndex, joinClauseIndex, letClauseIndex, orderByClauseIndex, selectClauseIndex, whereClauseIndex))
        {
            if (outerClauseIndex > -1 && whereClauseIndex >= outerClauseIndex)
                return eFromClauseType.LINQNone;
            clauseIndex = whereClauseIndex;
            return eFromClauseType.LINQWhere;
        }
        return eFromClauseType.LINQNone;
    }

    /// <summary>
    /// True when index is a real hit, not -1, and no other found index lies before it. Indices of
    /// -1 are ignored and ties count as first. With index 12, from -1, select 30 and where 12, the
    /// result is true.
    /// </summary>
    private static bool IsFirst(int index, int fromIndex, int groupIndex, int groupJoinIndex, int joinIndex, int letIndex, int orderByIndex, int selectIndex, int whereIndex)
    {
        return index > -1 &&
            (fromIndex == -1 || index <= fromIndex) &&
            (groupIndex == -1 || index <= groupIndex) &&
            (groupJoinIndex == -1 || index <= groupJoinIndex) &&
            (joinIndex == -1 || index <= joinIndex) &&
            (letIndex == -1 || index <= letIndex) &&
            (orderByIndex == -1 || index <= orderByIndex) &&
            (selectIndex == -1 || index <= selectIndex) &&
            (whereIndex == -1 || index <= whereIndex);
    }

    /// <summary>
    /// Reads the select's comma-separated items and rewrites them according to whether more clauses
    /// follow. A final select becomes an anonymous object "new { ... }", with names added where
    /// they can be derived. A non-final select becomes "select value into name" for one item, or
    /// "select new {...} into tempSelectInto" for several. In that case identifiers and
    /// selectIntoMembers are rebuilt, and later uses of the members are prefixed. selectIndex is
    /// kept pointing into the rewritten text.
    /// </summary>
    private static void ConvertSelectClause(ref string code, ref int selectIndex, int fromIndex, List<string> identifiers, List<string> selectIntoMembers)
    {
        int itemsStart = selectIndex + selectKeyword.Length;
        int scanIndex = itemsStart;
        int endIndex = -1;
        List<string> items = new List<string>();

        int nextClauseIndex;
        // Whether more clauses follow decides which of the two rewrites below runs.
        bool isLastClause = FindNextClause(code, selectIndex, fromIndex, out nextClauseIndex) == eFromClauseType.LINQNone;
        while (true)
        {
            if (AppCore._g43) return;

            string item = _g1208._g1273(code, scanIndex - 1, ElvaLin_g1206.None).Trim();
            // An item that is an anonymous object ends the scan at its closing brace without being
            // added to items.
            if (_g1575.Copyright_LorriVik_g1591(item, 0, "new", false, true) && item.EndsWith('}'))
            {
                int braceIndex = code.IndexOf('{', scanIndex);
                endIndex = _g290._g295(code, braceIndex) + 1;
                break;
            }

            int itemIndex = _g558._g569(code, item, scanIndex);
            int afterItem = itemIndex + item.Length;
            char c = _g1575._g1630(code, afterItem);
            if (c == '=')
            {
                int equalsIndex = code.IndexOf('=', afterItem);
                string value = _g1208._g1273(code, equalsIndex, ElvaLin_g1206.None);
                // For name = value, a value starting with new { is cut at its matching brace. A
                // value that is a from query takes the whole rest of the text.
                if (_g1575.Copyright_LorriVik_g1591(value, 0, "new {", true, true))
                {
                    int valueOpen = value.IndexOf('{');
                    int valueClose = _g290._g295(value, valueOpen);
                    if (valueClose < value.Length - 1)
                    {
                        value = value.Substring(0, valueClose + 1);
                    }
                }
                if (_g558.Copyright_LorriVik_g561(value.Trim(), fromKeyword))
                {
                    value = code.Substring(equalsIndex + 1);
                }
                afterItem = _g558._g569(code, value, equalsIndex) + value.Length;
                c = _g1575._g1630(code, afterItem);
                items.Add(code.Substring(itemIndex, afterItem - itemIndex));
            }
            else
            {
                items.Add(item);
            }
            if (c != ',')
            {
                endIndex = afterItem;
                break;
            }
            // The next item starts after the comma.
            scanIndex = code.IndexOf(',', afterItem) + 1;
        }

        if (isLastClause)
        {
            // A single item is wrapped only when it has an = outside round parentheses: "select
            // total = x.Sum" becomes "select new { total = x.Sum }". The closing brace is inserted
            // first so that itemsStart is still valid for the second insert.
            if (items.Count == 1)
            {
                int equalsIndex = _g1575._g1614(items[0], '=', 0);
                if (equalsIndex > -1 && !_g290._g302(items[0], equalsIndex, _g288.Round))
                {
                    code = code.Insert(endIndex, " }");
                    code = code.Insert(itemsStart, " new {");
                }
                else
                {
                    return;
                }
            }
            // Several items are wrapped the same way, and the members are then rebuilt so unnamed
            // ones get names. A call ending in ) is named by the word before its parenthesis. An
            // indexer whose text _g1575._g1597 accepts is named by that text without its first and
            // last characters.
            if (items.Count > 1 && endIndex > -1)
            {
                code = code.Insert(endIndex, " }");
                code = code.Insert(itemsStart, " new {");
                int openIndex = code.IndexOf('{', itemsStart);
                int closeIndex = code.IndexOf('}', endIndex);
                string members = "";
                bool memberNamed = false;
                foreach (string item in items)
                {
                    if (members.Length > 0)
                        members += ", ";
                    int equalsIndex = _g1575._g1614(item, '=', 0);
                    if (equalsIndex > -1 && !_g290._g302(item, equalsIndex, _g288.Round))
                    {
                        members += item;
                    }
                    else if (item.EndsWith(')'))
                    {
                        int itemOpen = _g290.Copyright_LorriVik_g296(item, item.Length - 1);
                        if (itemOpen > -1)
                        {
                            string memberName = _g798._g804(item, itemOpen - 1);
                            if (memberName.Length > 0)
                            {
                                memberNamed = true;
                                members = members + memberName + " = " + item;
                            }
                            else
                            {
                                members += item;
                            }
                        }
                        else
                        {
                            members += item;
                        }
                    }
                    else if (_g798._g803(item))
                    {
                        members += item;
                    }
                    else
                    {
                        string firstWord = _g798._g808(item, 0);
                        if (firstWord.Length == 0)
                        {
                            members += item;
                        }
                        else if (item.EndsWith(']') && _g1575._g1630(item, firstWord.Length) == '[')
                        {
                            int bracketIndex = item.IndexOf('[', firstWord.Length);
                            string indexer = _g290._g292(item, bracketIndex, item.Length - 1);
                            if (_g1575._g1597(indexer))
                            {
                                members = members + indexer.Substring(1, indexer.Length - 2) + " = " + item;
                                memberNamed = true;
                            }
                            else
                            {
                                members += item;
                            }
                        }
                        else
                        {
                            members += item;
                        }
                    }
                }
                // The rebuilt list replaces the braces' content only when at least one name was
                // added; otherwise the wrapped items stay as written.
                if (memberNamed)
                {
                    code = _g558._g563(code, openIndex + 1, closeIndex - openIndex - 1, members);
                    return;
                }
            }
        }
        else
        {
            // a select followed by further clauses becomes "select ... into"
            identifiers.Clear();
            // After into, only the projected names are in scope, so both lists are rebuilt from
            // the items.
            selectIntoMembers.Clear();
            string selectText;
            if (items.Count > 1)
                selectText = "select new {";
            else
                selectText = "";
            bool isFirstMember = true;
            int plainItemCount = 0;
            foreach (string item in items)
            {
                int equalsIndex = _g1575._g1614(item, '=', 0);
                if (equalsIndex > -1 && !_g290._g302(item, equalsIndex, _g288.Round))
                {
                    string memberName = item.Substring(0, equalsIndex).TrimEnd();
                    string value = item.Substring(equalsIndex + 1).TrimStart();
                    // With one item, "select a = x.B" becomes "select x.B into a". With several,
                    // each item is written as is inside new { } and its name is recorded in
                    // selectIntoMembers.
                    if (items.Count == 1)
                    {
                        selectText = "select " + value + " into " + memberName;
                    }
                    else
                    {
                        if (isFirstMember)
                            isFirstMember = false;
                        else
                            selectText += ", ";
                        selectText += item;
                        selectIntoMembers.Add(memberName);
                    }
                    if (!identifiers.Contains(memberName))
                        identifiers.Add(memberName);
                }
                else
                {
                    string memberName;
                    if (item.EndsWith(')'))
                    {
                        int itemOpen = _g290.Copyright_LorriVik_g296(item, item.Length - 1);
                        if (itemOpen > -1)
                            memberName = _g798._g804(item, itemOpen - 1);
                        else
                            memberName = "";
                    }
                    else
                    {
                        // An unnamed item is named by the word _g798._g804 reads at its end, or
                        // before its closing call parenthesis. When the name read is Name,
                        // "x.Name" becomes "Name = x.Name" in a list, or "select x.Name into Name"
                        // alone.
                        memberName = _g798._g804(item, -1);
                    }
                    // An item identical to its own name, such as a plain range variable, counts as
                    // plain.
                    if (item == memberName)
                        plainItemCount++;
                    if (items.Count == 1)
                    {
                        selectText = "select " + item + " into " + memberName;
                    }
                    else
                    {
                        if (isFirstMember)
                            isFirstMember = false;
                        else
                            selectText += ", ";
                        selectText = selectText + memberName + " = " + item;
                        selectIntoMembers.Add(memberName);
                    }
                    if (!identifiers.Contains(memberName))
                        identifiers.Add(memberName);
                }
            }

            int oldLength = endIndex - selectIndex;
            // If every item is plain, no projection is needed. The select is removed, the names
            // stay in identifiers, and selectIndex steps back one so the next search starts before
            // the removed text.
            if (plainItemCount == items.Count)
            {
                selectIntoMembers.Clear();
                code = code.Remove(selectIndex, oldLength);
                selectIndex = selectIndex - 1;
                return;
            }
            // Several items project into tempSelectInto, for example "select new {a = x.B, Name =
            // x.Name} into tempSelectInto".
            if (items.Count > 1)
                selectText += "} into " + tempSelectInto;

            int newLength = selectText.Length;
            code = _g558._g563(code, selectIndex, oldLength, selectText);
            // selectIndex and endIndex move by the change in length so they point into the
            // rewritten text.
            selectIndex = selectIndex + (newLength - oldLength);
            endIndex += newLength - oldLength;
            // Occurrences of each projected member after endIndex are prefixed with
            // tempSelectInto. With one item, selectIntoMembers is empty, because the into name
            // itself is the new range variable.
            foreach (string member in selectIntoMembers)
            {
                int memberIndex = endIndex;
                while ((memberIndex = _g1575._g1617(code, member, memberIndex + 1, false)) > -1)
                {
                    if (AppCore._g43) return;

                    code = _g558._g563(code, memberIndex, member.Length, tempSelectInto + "." + member);
                }
            }
        }
    }

    /// <summary>
    /// Rewrites a "group ... by key into aliases" clause, or a group join's "on ... into". It
    /// parses the Into list, resets identifiers to the key names, the on variable and the alias
    /// names, and picks the group variable. It then inserts the let clauses, replaces the whole
    /// Into list with "into " plus that variable, and wraps several grouped items in one anonymous
    /// object. Without Into, or when the list yields no items, the clause is left unchanged.
    /// </summary>
    private static void ConvertGroupClause(ref string code, int groupIndex, List<string> identifiers, List<string> selectIntoMembers)
    {
        int intoIndex = _g1575._g1617(code, intoKeyword, groupIndex + 1, false);
        if (intoIndex == -1)
        {
            return;
        }

        int endIndex;
        List<IntoAlias> aliases = ParseIntoAliases(code, intoIndex, out endIndex);

        if (aliases.Count == 0)
            return;

        identifiers.Clear();
        selectIntoMembers.Clear();

        string keyName = "";
        List<string> keyMembers = new List<string>();
        // A by between group and into marks a Group By. Without one, the word after an on between
        // them is added to identifiers.
        int byIndex = _g1575._g1620(code, byKeyword, intoIndex, false);

        int onIndex = -1;
        if (byIndex == -1)
        {
            onIndex = _g1575._g1620(code, onKeyword, intoIndex, false);
            if (onIndex > groupIndex)
            {
                int afterOn = onIndex + onKeyword.Length;
                string onVariable = _g798._g808(code, afterOn);

                if (onVariable.Length > 0 && !identifiers.Contains(onVariable))
                {
                    identifiers.Add(onVariable);
                }
            }
        }
        else if (byIndex > groupIndex)
        {
            int keyStart = byIndex + byKeyword.Length;
            string keyExpression = code.Substring(keyStart, intoIndex - keyStart).Trim();
            // The key is normalised first, and the returned text decides the key names. An
            // anonymous key contributes each member's name; any other key contributes one implied
            // name.
            string key = ConvertGroupByExpression(ref code, keyStart, ref keyExpression, ref intoIndex, ref endIndex);

            if (_g558._g565(key, "new "))
            {
                int braceIndex = key.IndexOf('{');
                if (braceIndex > -1 && key.EndsWith('}'))
                {
                    foreach (string member in SplitInitializerMembers(key, braceIndex, key.Length - 1))
                    {
                        string memberName;
                        int equalsIndex = _g1575._g1614(member, '=', 0);
                        if (equalsIndex > -1)
                        {
                            memberName = member.Substring(0, equalsIndex).TrimEnd();
                        }
                        else
                        {
                            memberName = GetImpliedMemberName(member);
                        }
                        if (memberName.Length > 0)
                        {
                            keyMembers.Add(memberName);
                            if (!identifiers.Contains(memberName))
                            {
                                identifiers.Add(memberName);
                            }
                        }
                    }
                }
            }
            else
            {
                keyName = GetImpliedMemberName(key);
                if (keyName.Length > 0 && !identifiers.Contains(keyName))
                {
                    identifiers.Add(keyName);
                }
            }
        }

        // The group variable comes from the aliases: a named Group item gives its name, a bare one
        // gives "Group". With no group item it is g.
        string groupVariable = "";
        foreach (IntoAlias alias in aliases)
        {
            alias.AddIdentifier(ref groupVariable, identifiers);
        }

        if (groupVariable.Length == 0)
            groupVariable = "g";

        // The lets go in after the Into list before that list is replaced, so intoIndex and
        // endIndex are still valid for the replacement. With key name City and the key let needed,
        // "group c by c.City into n = Count()" becomes "group c by c.City into g let City = g.Key
        // let n = g.Count()".
        InsertGroupLets(ref code, groupIndex, keyName, keyMembers, aliases, endIndex, groupVariable);

        int intoLength = 1 + endIndex - intoIndex;
        string intoText = intoKeyword + " " + groupVariable;

        code = _g558._g563(code, intoIndex, intoLength, intoText);

        // Several items between group and by become one anonymous object.
        WrapGroupedItems(ref code, byIndex, intoIndex);
    }

    /// <summary>
    /// Gives a name for an unnamed key or select item. An indexer whose text _g1575._g1597 accepts
    /// yields that text without its first and last characters, and one it rejects yields "". An
    /// expression ending in ").Value" after Elements(...) yields the argument stripped the same way
    /// when accepted, and "Value" otherwise. Anything else yields the word _g798._g804 reads at its
    /// end.
    /// </summary>
    private static string GetImpliedMemberName(string expression)
    {
        if (expression.EndsWith(']'))
        {
            int openIndex = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
            if (openIndex > -1)
            {
                string indexer = _g290._g292(expression, openIndex, expression.Length - 1);
                if (_g1575._g1597(indexer))
                {
                    return indexer.Substring(1, indexer.Length - 2);
                }
            }
        }
        else if (_g558._g567(expression, ").Value"))
        {
            int closeIndex = expression.LastIndexOf(')');
            int openIndex = _g290.Copyright_LorriVik_g296(expression, closeIndex);
            if (openIndex > 0)
            {
                if (_g1575._g1592(expression, openIndex - 1, "Elements", false, true))
                {
                    string argument = _g290._g292(expression, openIndex, closeIndex);
                    if (_g1575._g1597(argument))
                    {
                        return argument.Substring(1, argument.Length - 2);
                    }
                    return "Value";
                }
                return "Value";
            }
        }
        else
            return _g798._g804(expression, -1);

        return "";
    }

    /// <summary>
    /// Assigns the keyword texts before queryExpressionKeywords, which is built from them.
    /// </summary>
    static _g2202()
    {
        aggregateKeyword = "aggregate";
        ascendingKeyword = "ascending";
        byKeyword = "by";
        descendingKeyword = "descending";
        distinctKeyword = "distinct";
        equalsKeyword = "equals";
        fromKeyword = "from";
        groupKeyword = "group";
        inKeyword = "in";
        intoKeyword = "into";
        joinKeyword = "join";
        letKeyword = "let";
        onKeyword = "on";
        orderbyKeyword = "orderby";
        selectKeyword = "select";
        orderByKeyword = "order by";
        whereKeyword = "where";
        whereClauseOperators = new string[]
        {
            "Average",
            "Count",
            "Distinct",
            "Max",
            "Min",
            "Skip While",
            "Skip",
            "Sum",
            "Take While",
            "Take",
            "Where"
        };
        s_LINQExtensions = new string[]
        {
            "Any",
            "AsEnumerable",
            "AsParallel",
            "AsQueryable",
            "Average",
            "Cast",
            "Count",
            "DefaultIfEmpty",
            "Distinct",
            "First",
            "FirstOrDefault",
            "Last",
            "LastOrDefault",
            "LongCount",
            "Max",
            "Min",
            "OfType",
            "Reverse",
            "Single",
            "SingleOrDefault",
            "Sum",
            "ToArray",
            "ToList"
        };
        queryExpressionKeywords = new List<string>
        {
            orderByKeyword,
            ascendingKeyword,
            byKeyword,
            descendingKeyword,
            equalsKeyword,
            fromKeyword,
            groupKeyword,
            inKeyword,
            intoKeyword,
            joinKeyword,
            letKeyword,
            onKeyword,
            selectKeyword,
            whereKeyword
        };
        aggregateFunctions = new List<string>
        {
            "All",
            "Any",
            "AsEnumerable",
            "AsParallel",
            "AsQueryable",
            "Average",
            "Count",
            "DefaultIfEmpty",
            "Distinct",
            "First",
            "FirstOrDefault",
            "Last",
            "LastOrDefault",
            "LongCount",
            "Max",
            "Min",
            "Reverse",
            "Single",
            "SingleOrDefault",
            "SkipWhile",
            "Sum",
            "TakeWhile",
            "ToArray",
            "ToList"
        };
        linqMethods = new List<string>
        {
            "AsEnumerable",
            "AsParallel",
            "AsQueryable",
            "AsReadOnly",
            "Cast",
            "Concat",
            "ConvertAll",
            "DefaultIfEmpty",
            "Distinct",
            "Except",
            "GroupBy",
            "GroupJoin",
            "Intersect",
            "Join",
            "OfType",
            "OrderBy",
            "OrderByDescending",
            "Select",
            "SelectMany",
            "Skip",
            "SkipWhile",
            "Take",
            "TakeWhile",
            "ToArray",
            "ToDictionary",
            "ToList",
            "ToLookup",
            "Union",
            "Where",
            "Zip"
        };
        s_VBVariableExtensions = new List<string>
        {
            "AsEnumerable",
            "AsParallel",
            "AsQueryable",
            "Cast",
            "Concat",
            "ConvertAll",
            "DefaultIfEmpty",
            "Distinct",
            "Except",
            "GroupBy",
            "GroupJoin",
            "Intersect",
            "Join",
            "OfType",
            "OrderBy",
            "OrderByDescending",
            "Select",
            "SelectMany",
            "Skip",
            "SkipWhile",
            "Take",
            "TakeWhile",
            "Union",
            "Where",
            "Zip"
        };
        queryClauseStarts = new string[]
        {
            "where",
            "from",
            "select",
            "group",
            "join",
            "orderby",
            "let",
            "on new",
            "equals new"
        };
    }

    /// <summary>
    /// Clause kinds reported by FindNextClause; LINQNone ends the clause walk in _g2238.
    /// </summary>
    private enum eFromClauseType
    {
        LINQSelect = 0,
        LINQFrom = 1,
        LINQWhere = 2,
        LINQLet = 3,
        LINQOrderBy = 4,
        LINQJoin = 5,
        LINQGroupJoin = 6,
        LINQGroup = 7,
        LINQNone = 8
    }

    /// <summary>
    /// One item of an Into list as read by ParseIntoAliases. It is either the group itself, with
    /// isGroup set, or an aggregate function with an optional lambda; either kind may carry a name.
    /// </summary>
    private sealed class IntoAlias
    {
        private readonly string name;
        private readonly bool isGroup;
        private readonly string function;
        private readonly string lambda;

        public IntoAlias(string name, bool isGroup, string function, string lambda)
        {
            this.name = name;
            this.isGroup = isGroup;
            this.function = function;
            this.lambda = lambda;
        }

        /// <summary>
        /// Adds the names this alias makes available to identifiers. For a group item it also sets
        /// the group variable, so when several items name the group, the last one wins.
        /// </summary>
        public void AddIdentifier(ref string groupVariable, List<string> identifiers)
        {
            if (isGroup)
            {
                if (name.Length > 0)
                {
                    groupVariable = name;
                    if (!identifiers.Contains(name))
                        identifiers.Add(name);
                }
                else
                {
                    // A bare Group item keeps the name Group, and that name becomes the group
                    // variable.
                    groupVariable = "Group";
                    if (!identifiers.Contains("Group"))
                        identifiers.Add("Group");
                }
            }
            else if (function.Length > 0)
            {
                if (name.Length > 0)
                {
                    if (!identifiers.Contains(name))
                        identifiers.Add(name);
                }
                else if (!identifiers.Contains(function))
                    identifiers.Add(function);
            }
        }

        /// <summary>
        /// Appends the let that recreates this alias from the group variable. An unnamed Group item
        /// gets "let Group = g", unless the variable is already Group; a named Group item needs
        /// none, because its name is the group variable. A function item with name total, Sum and
        /// lambda "x =&gt; x.Amount" gives "let total = g.Sum(x =&gt; x.Amount) ". An unnamed item
        /// uses the function name, and an item with no lambda gets "()".
        /// </summary>
        public void AppendLet(ref string letClauses, string groupVariable)
        {
            if (isGroup)
            {
                if (name.Length == 0 && groupVariable != "Group")
                {
                    letClauses = letClauses + "let Group = " + groupVariable + " ";
                }
            }
            else if (function.Length > 0)
            {
                if (name.Length > 0)
                {
                    if (lambda.Length > 0)
                    {
                        letClauses = letClauses + "let " + name + " = " + groupVariable + "." + function + "(" + lambda + ") ";
                    }
                    else
                    {
                        letClauses = letClauses + "let " + name + " = " + groupVariable + "." + function + "() ";
                    }
                }
                else
                {
                    if (lambda.Length > 0)
                    {
                        letClauses = letClauses + "let " + function + " = " + groupVariable + "." + function + "(" + lambda + ") ";
                    }
                    else
                    {
                        letClauses = letClauses + "let " + function + " = " + groupVariable + "." + function + "() ";
                    }
                }
            }
        }
    }
}
