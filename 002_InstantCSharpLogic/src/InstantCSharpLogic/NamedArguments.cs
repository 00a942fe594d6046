/*
 * Handles named and omitted call arguments. Reorder moves name := value arguments into parameter
 * order, and FillMissing puts parameter defaults into blank slots.
 */
using System.Collections.Generic;

internal static class NamedArguments
{
    /// <summary>
    /// Returns false and leaves arguments untouched when there are no parameters or no :=. Returns
    /// true with failed set when an argument cannot be placed. order records, in argument order,
    /// the parameter index each argument went to.
    /// </summary>
    public static bool Reorder(ref string arguments, int parameterCount, IReadOnlyList<_g2735> parameters, out List<int> order, out bool failed)
    {
        order = null;
        failed = false;
        if (parameters == null || _g1575._g1614(arguments, ":=", 0, false) == -1)
        {
            return false;
        }
        List<string> args = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
        // There are as many slots as the larger of the parameter count and the argument count.
        var ordered = new string[System.Math.Max(parameterCount, args.Count)];
        order = new List<int>();
        for (int i = 0; i < args.Count; i++)
        {
            string argument = args[i].Trim();
            int assignIndex = _g1575._g1614(argument, ":=", 0, false);
            int index = i;
            if (assignIndex > 0)
            {
                string name = argument.Substring(0, assignIndex).Trim();
                argument = argument.Substring(assignIndex + 2).Trim();
                index = -1;
                for (int j = 0; j < parameters.Count; j++)
                {
                    if (_g558.Copyright_LorriVik_g561(parameters[j]._name, name))
                    {
                        index = j;
                        break;
                    }
                }
            }
            // Fails on an unknown name, a slot past the end or an already filled slot, e.g. f(a :=
            // 1, a := 2).
            if (index < 0 || index >= ordered.Length || ordered[index] != null)
            {
                failed = true;
                return true;
            }
            ordered[index] = argument;
            order.Add(index);
        }
        // Trailing empty slots are dropped and inner gaps become empty strings, so c := 3 for
        // parameters (a, b, c) gives ", , 3".
        int last = ordered.Length - 1;
        while (last >= 0 && ordered[last] == null)
        {
            last--;
        }
        var result = new List<string>();
        for (int i = 0; i <= last; i++)
        {
            result.Add(ordered[i] ?? "");
        }
        arguments = string.Join(", ", result);
        return true;
    }

    /// <summary>
    /// Puts the parameter's DefaultValue into each blank argument before any parameter array and
    /// sets filled. It sets failed and stops at a blank whose parameter lacks _g1774, keeping the
    /// fills already made.
    /// </summary>
    public static void FillMissing(IReadOnlyList<_g2735> parameters, List<string> args, ref bool filled, out bool failed)
    {
        failed = false;
        if (parameters == null)
        {
            return;
        }
        for (int i = 0; i < parameters.Count && i < args.Count; i++)
        {
            if (parameters[i]._g1778)
            {
                break;
            }
            if (args[i].Trim().Length > 0)
            {
                continue;
            }
            if (!parameters[i]._g1774)
            {
                failed = true;
                return;
            }
            args[i] = parameters[i].DefaultValue;
            filled = true;
        }
    }
}
