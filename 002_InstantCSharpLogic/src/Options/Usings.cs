using System.Collections.Generic;

namespace Options
{
    internal static class Usings
    {
        /// <summary>
        /// Identity of the last list seen. A different list instance resets the directives already
        /// met, even when its contents are identical.
        /// </summary>
        private static List<string> currentLines;
        private static readonly HashSet<string> usingDirectives = new HashSet<string>();

        public static bool CheckListEnabled { get; set; }

        public static List<string> CheckListItems { get; } = new List<string>();

        public static void FixLine(ref string line)
        {
            string trimmed = line.Trim();
            // Only alias directives that still hold a generic written with "(Of " are rebuilt.
            // Every other line passes through untouched.
            if (!_g558._g565(trimmed, "using ") || trimmed.IndexOf('=') == -1 || _g558._g569(trimmed, "(Of ") == -1)
                return;

            line = _g1575.Copyright_LorriVik_g1586(line) + _g780._g794(trimmed);
        }

        public static string FormatComment(string comment)
        {
            return comment.TrimEnd();
        }

        /// <summary>
        /// Plain using directives that name a type rather than a namespace become "using static".
        /// Aliases, existing static directives and lines without a closing ';' are skipped.
        /// Non-module types are rewritten only when includeNonModuleTypes is set.
        /// </summary>
        public static void CheckToSeeIfANeededUsingStaticWasRemovedBecauseOfAFoundSourceFile(ref string line, List<string> lines, int index, bool includeNonModuleTypes)
        {
            string trimmed = line.Trim();
            if (!_g558._g565(trimmed, "using ") || _g558._g565(trimmed, "using static ") || trimmed.IndexOf('=') > -1 || !trimmed.EndsWith(';'))
                return;

            // "using Foo.Bar ;" yields "Foo.Bar". The final Trim also drops the space left before
            // the semicolon.
            string importedName = trimmed.Substring("using ".Length).TrimEnd(';').Trim();
            if (_g2448.IsNamespace(importedName) || !_g2820._g2018._g1139(importedName, out _g2919 type))
                return;

            if (type.IsModule || includeNonModuleTypes)
                line = _g1575.Copyright_LorriVik_g1586(line) + "using static " + importedName + ";";
        }

        public static void CheckList(string line, List<string> lines, int index)
        {
            if (_g558._g569(line, "Microsoft.VisualBasic.") > -1 && !_g558._g565(line.Trim(), "using "))
                CheckListItems.Add((index + 1).ToString() + ": " + line.Trim());
        }

        /// <summary>
        /// A repeated directive is reported through linesRemoved, not deleted here. lastIndex then
        /// moves past following lines whose directive is already in the set.
        /// </summary>
        public static void UpdateStandardCSharpNamespaceReferences(ref string line, List<string> lines, ref int lastIndex, out bool linesRemoved)
        {
            linesRemoved = false;
            if (!ReferenceEquals(lines, currentLines))
            {
                currentLines = lines;
                usingDirectives.Clear();
            }

            string trimmed = line.Trim();
            if (!_g558._g565(trimmed, "using ") || !trimmed.EndsWith(';') || trimmed.IndexOf('(') > -1)
                return;

            string directive = _g558._g562(trimmed);
            if (!usingDirectives.Add(directive))
            {
                linesRemoved = true;
                return;
            }

            while (lastIndex + 1 < lines.Count && usingDirectives.Contains(_g558._g562(lines[lastIndex + 1].Trim())))
                lastIndex++;
        }
    }
}
