/// <summary>
/// Helpers for preprocessor directives and type expressions. Directive spacing is normalised, type
/// modifiers take bracket form, and a type expression is split into qualifier, name and modifier.
/// </summary>
internal static class Type_Conversion_Handler
{
    public static string NormalizeDirective(string line)
    {
        int hashIndex = line.IndexOf('#');
        // Only a '#' preceded by nothing but whitespace counts, so "x = 1 # 2" is returned
        // unchanged.
        if (hashIndex == -1 || line.AsSpan(0, hashIndex).Trim().Length > 0)
            return line;

        int keywordIndex = hashIndex + 1;
        while (keywordIndex < line.Length && char.IsWhiteSpace(line[keywordIndex]))
            keywordIndex++;

        // Whitespace between '#' and the keyword is removed: "  #  If DEBUG" becomes "  #If
        // DEBUG".
        return line.Substring(0, hashIndex + 1) + line.Substring(keywordIndex);
    }

    public static string ConvertTypeModifier(string typeModifier)
    {
        if (typeModifier.Length == 0 || typeModifier == "?")
            return typeModifier;

        // Parentheses become brackets, so "(,)" gives "[,]" and "(3)" gives "[3]". Both "" and "?"
        // pass through unchanged.
        return typeModifier.Replace('(', '[').Replace(')', ']');
    }

    public static void SplitTypeName(string typeExpression, out string typeName, out string typeQualifier, out string typeModifier)
    {
        typeExpression = typeExpression.Trim();
        typeModifier = "";

        // A trailing '?' is checked first, so at most one modifier is split off.
        if (typeExpression.EndsWith('?'))
        {
            typeModifier = "?";
            typeExpression = typeExpression.Substring(0, typeExpression.Length - 1).TrimEnd();
        }
        else if (typeExpression.EndsWith(')'))
        {
            int openIndex = _g290.Copyright_LorriVik_g296(typeExpression, typeExpression.Length - 1);
            // The parenthesised tail is taken as a modifier only when the helper's index is past 0
            // and not followed by "Of ". This keeps a generic list such as (Of T) in the name, and
            // spaces inside the modifier are removed.
            if (openIndex > 0 && !_g1575.Copyright_LorriVik_g1591(typeExpression, openIndex + 1, "Of ", true, false))
            {
                typeModifier = typeExpression.Substring(openIndex).Replace(" ", "");
                typeExpression = typeExpression.Substring(0, openIndex).TrimEnd();
            }
        }

        int genericIndex = _g1575._g1614(typeExpression, "(Of ", 0, false);
        // The qualifier is cut at the last dot before the generic list, so dots inside type
        // arguments never split it. When the helper finds no "(Of ", "System.IO.File" gives
        // qualifier "System.IO" and name "File".
        int dotIndex = genericIndex > -1 ? typeExpression.LastIndexOf('.', genericIndex) : typeExpression.LastIndexOf('.');
        if (dotIndex > -1)
        {
            typeQualifier = typeExpression.Substring(0, dotIndex);
            typeName = typeExpression.Substring(dotIndex + 1);
        }
        else
        {
            typeQualifier = "";
            typeName = typeExpression;
        }
    }
}
