using System.Collections.Generic;
using CSharp_VariableScopeHandling_Class = _g2744;
using MethodDeclarationClassInfo = MemberReference;

    /// <summary>
    /// This is the C# scope stack. The static _g2018 holds the instance currently in use.
    /// </summary>
    internal sealed class _g2744 : VariableScopeHandling_Base
    {
        private _g2744() { }

        /// <summary>
        /// The clone of the top snapshot is assigned, not the saved object itself. The stack is
        /// only peeked, never popped, so the same snapshot can be restored repeatedly.
        /// </summary>
        public static void RestoreSnapshot(Stack<CSharp_VariableScopeHandling_Class> savedStates)
        {
            _g2018 = (CSharp_VariableScopeHandling_Class)savedStates.Peek()._g487;
        }

        public CSharp_VariableScopeHandling_Class _g487
        {
            get
            {
                return (CSharp_VariableScopeHandling_Class)base.Clone;
            }
        }

        public void _g2749(string methodName,
            IReadOnlyList<string> typeParameters,
            IReadOnlyDictionary<string, List<string>> constraints,
            Copyright_LorriVik_g336 scopeKind,
            int parameterCount, bool isShared, string returnType)
        {
            // Entering a scope with the same name as the current top is ignored. This means
            // nothing is pushed twice and the visible variables and methods are not recomputed.
            if (Stack.Count > 0 && Stack.Peek().ScopeName == methodName)
            {
                return;
            }

            CSharp_VariableTypeClass variableTypeObject =
                new CSharp_VariableTypeClass(methodName, typeParameters, scopeKind, parameterCount,
                    isShared, returnType, constraints);

            Stack.Push(variableTypeObject);

            // The visible variables and methods are recomputed only after the push, so they
            // include the new scope.
            UpdateVisibleVariables();
            UpdateVisibleMethods();
        }

        public string _g2750
        {
            get
            {
                // With no open scope this returns an empty string, never null.
                if (Stack.Count > 0)
                {
                    return ((CSharp_VariableTypeClass)Stack.Peek()).ReturnType;
                }
                return "";
            }
        }

        /// <summary>
        /// This reads false when no scope is open, and setting it then has no effect.
        /// </summary>
        public bool Copyright_LorriVik_g2751
        {
            get
            {
                return Stack.Count > 0 && ((CSharp_VariableTypeClass)Stack.Peek()).IsMarked;
            }
            set
            {
                if (Stack.Count > 0)
                {
                    ((CSharp_VariableTypeClass)Stack.Peek()).IsMarked = value;
                }
            }
        }

        public IReadOnlyList<MethodDeclarationClassInfo> _g2752
        {
            get
            {
                // With no open scope this returns null, not an empty list.
                if (Stack.Count > 0)
                {
                    return ((CSharp_VariableTypeClass)Stack.Peek()).MethodOverloads;
                }

                return null;
            }
        }

        public static CSharp_VariableScopeHandling_Class _g2018 { get; set; } = new CSharp_VariableScopeHandling_Class();

        sealed class CSharp_VariableTypeClass : VariableScopeHandling_Base.VarsHistoryClass
        {
            public bool IsMarked;

            public string ReturnType
            {
                get;
            }

            public IReadOnlyList<MethodDeclarationClassInfo> MethodOverloads
            {
                get;
                private set;
            }

            public CSharp_VariableTypeClass(string methodName, IReadOnlyList<string> typeParameters,
                Copyright_LorriVik_g336 scopeKind, int parameterCount, bool isShared, string returnType,
                IReadOnlyDictionary<string, List<string>> constraints)
                : base(methodName, typeParameters, scopeKind, isShared, constraints)
            {
                ReturnType = returnType;

                // MethodOverloads stays null for a scope with an empty name.
                if (ScopeName.Length > 0)
                {
                    MethodOverloads = _g2820._g2018.GetReferences(
                        ScopeName, ScopeName, parameterCount);
                }
            }

            /// <summary>
            /// This hides the base Clone rather than overriding it. MethodOverloads is reassigned
            /// only when the clone is requested through this type.
            /// </summary>
            public new CSharp_VariableTypeClass Clone
            {
                get
                {
                    var output = (CSharp_VariableTypeClass)base.Clone;
                    output.MethodOverloads = _g580._g487(MethodOverloads, null);
                    return output;
                }
            }
        }
    }
