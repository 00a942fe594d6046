/*
 * Tracks nested conditional-compilation directives line by line and exposes the full condition
 * under which the current line is compiled. Each opening directive pushes a ConditionBlock that
 * joins its own condition to the enclosing block's current condition. Else-if and else lines
 * rewrite the top block's condition as the negation of the earlier branches, plus the new branch
 * if there is one. An end directive pops the block. When _g53._g69 is set, VB spellings (#If …
 * Then, #ElseIf, #End If, AndAlso, Not) are used instead of the C# ones. Lines must be fed in
 * source order.
 */
using System.Collections.Generic;

internal sealed class ConditionalCompilationTracker
{
    /// <summary>
    /// The top of the stack is the innermost open block.
    /// </summary>
    private Stack<ConditionBlock> conditionStack = new Stack<ConditionBlock>();

    /// <summary>
    /// Empty outside any block; otherwise the top block's Condition, which already includes every
    /// enclosing condition, so callers never need to walk the stack.
    /// </summary>
    public string _g1107 => conditionStack.Count == 0 ? "" : conditionStack.Peek().Condition;

    public ConditionalCompilationTracker DeepCopy
    {
        get
        {
            // MemberwiseClone leaves the stack reference shared, so the stack is reassigned below;
            // otherwise pushes and pops on the copy would also change this tracker.
            ConditionalCompilationTracker @this = (ConditionalCompilationTracker)MemberwiseClone();
            // Each block goes through its own DeepCopy because AddElseIf and EnterElse change
            // blocks in place.
            @this.conditionStack = _g580._g487(conditionStack, c => c.DeepCopy);
            return @this;
        }
    }

    public void _g1108(string line)
    {
        if ((!_g53._g69 && _g1575.Copyright_LorriVik_g1591(line, 0, "#if ", true, true)) || (_g53._g69 && _g1575.Copyright_LorriVik_g1591(line, 0, "#If ", true, true)))
        {
            // "#if " and "#If " have the same length, so one Substring serves both spellings; for
            // example "  #if DEBUG" gives "DEBUG".
            string subject = line.TrimStart().Substring("#if ".Length).Trim();
            // VB lines end with " Then", so "#If DEBUG Then" gives "DEBUG".
            if (_g53._g69 && _g558._g567(subject, " Then"))
                subject = subject.Substring(0, subject.Length - " Then".Length);
            // _g1107 is read before the push, so the new block receives its parent's condition
            // rather than its own.
            conditionStack.Push(new ConditionBlock(subject, _g1107));
        }
        else if (!_g53._g69 && _g1575.Copyright_LorriVik_g1591(line, 0, "#elif ", true, true))
        {
            string subject = line.TrimStart().Substring("#elif ".Length).Trim();
            // An else-if with no open block is ignored.
            if (conditionStack.Count > 0)
                conditionStack.Peek().AddElseIf(subject);
        }
        else if (_g53._g69 && _g1575.Copyright_LorriVik_g1591(line, 0, "#ElseIf ", true, true))
        {
            string subject = line.TrimStart().Substring("#ElseIf ".Length).Trim();
            if (_g558._g567(subject, " Then"))
                subject = subject.Substring(0, subject.Length - " Then".Length);
            if (conditionStack.Count > 0)
                conditionStack.Peek().AddElseIf(subject);
        }
        else if ((!_g53._g69 && line.Trim() == "#else") || (_g53._g69 && line.Trim() == "#Else"))
        {
            // #else and #endif are matched against the whole trimmed line, unlike the prefix
            // checks used for the conditional directives.
            if (conditionStack.Count > 0)
                conditionStack.Peek().EnterElse();
        }
        else if ((!_g53._g69 && line.Trim() == "#endif") || (_g53._g69 && line.Trim() == "#End If"))
        {
            // An unmatched end directive is ignored, so the stack never underflows.
            if (conditionStack.Count > 0)
                conditionStack.Pop();
        }
    }

    /// <summary>
    /// Represents one open block; Condition is the effective condition of the branch that is
    /// currently active.
    /// </summary>
    private sealed class ConditionBlock
    {
        public string Condition { get; private set; }
        /// <summary>
        /// Wrapped in parentheses when it contains a space, so "A || B" becomes "(A || B)" and
        /// keeps its grouping once joined with &amp;&amp;.
        /// </summary>
        private readonly string outerCondition = "";
        private string ifCondition = "";

        private List<string> elseIfConditions = new List<string>();

        public ConditionBlock(string condition, string outer)
        {
            ifCondition = condition;
            // For example, with outer "DEBUG" and #if TRACE, Condition becomes "DEBUG && TRACE"; a
            // top-level #if TRACE gives just "TRACE".
            outerCondition = outer.IndexOf(' ') > -1 ? "(" + outer + ")" : outer;

            if (outerCondition.Length == 0)
                Condition = ifCondition;
            else
            {
                string ifPart = ifCondition.IndexOf(' ') > -1 ? "(" + ifCondition + ")" : ifCondition;
                if (_g53._g69)
                    Condition = outerCondition + " AndAlso " + ifPart;
                else
                    Condition = outerCondition + " && " + ifPart;
            }
        }

        public ConditionBlock DeepCopy
        {
            get
            {
                ConditionBlock @this = (ConditionBlock)MemberwiseClone();
                @this.elseIfConditions = _g580._g487(elseIfConditions);
                return @this;
            }
        }

        public void AddElseIf(string condition)
        {
            // The connector is chosen per call from the current _g53._g69 setting.
            string and;
            if (_g53._g69)
                and = "AndAlso";
            else
                and = "&&";

            // With #if A then #elif B, Condition becomes "! A && B"; a further #elif C || D gives
            // "! A && ! B && (C || D)".
            if (outerCondition.Length == 0)
            {
                if (condition.IndexOf(' ') > -1)
                    Condition = NegatedPriorConditions + " " + and + " (" + condition + ")";
                else
                    Condition = NegatedPriorConditions + " " + and + " " + condition;
            }
            else
            {
                if (condition.IndexOf(' ') > -1)
                    Condition = outerCondition + " " + and + " " + NegatedPriorConditions + " " + and + " (" + condition + ")";
                else
                    Condition = outerCondition + " " + and + " " + NegatedPriorConditions + " " + and + " " + condition;
            }

            // Added only after Condition is built, so NegatedPriorConditions covers the earlier
            // branches but not this one.
            elseIfConditions.Add(condition);
        }

        /// <summary>
        /// With #if A, #elif B, #else, Condition becomes "! A &amp;&amp; ! B"; nothing is added to
        /// the list, so a later else-if would not negate the else.
        /// </summary>
        public void EnterElse()
        {
            if (outerCondition.Length == 0)
                Condition = NegatedPriorConditions;
            else
            {
                if (_g53._g69)
                    Condition = outerCondition + " AndAlso " + NegatedPriorConditions;
                else
                    Condition = outerCondition + " && " + NegatedPriorConditions;
            }
        }

        /// <summary>
        /// Negates the #if condition and then every else-if seen so far, joining them with the
        /// and-operator; multi-word conditions are parenthesized before negation.
        /// </summary>
        private string NegatedPriorConditions
        {
            get
            {
                string and, not;
                if (_g53._g69)
                {
                    and = "AndAlso";
                    not = "Not";
                }
                else
                {
                    and = "&&";
                    not = "!";
                }

                string logic;
                if (ifCondition.IndexOf(' ') > -1)
                    logic = not + " (" + ifCondition + ")";
                else
                    logic = not + " " + ifCondition;

                foreach (string subject in elseIfConditions)
                {
                    if (subject.IndexOf(' ') > -1)
                        logic += " " + and + " " + not + " (" + subject + ")";
                    else
                        logic += " " + and + " " + not + " " + subject;
                }

                return logic;
            }
        }
    }
}
