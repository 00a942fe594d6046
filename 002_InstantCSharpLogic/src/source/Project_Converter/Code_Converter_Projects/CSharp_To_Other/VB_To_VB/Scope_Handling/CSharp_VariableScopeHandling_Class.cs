using System.Collections.Generic;

namespace ICSharpCode.CodeConverter.CSharp.VB
{
    internal sealed class CSharp_VariableScopeHandling_Class : VariableScopeHandling_Base
    {
        private CSharp_VariableScopeHandling_Class() { }

        public static void RestoreFrom(Stack<CSharp_VariableScopeHandling_Class> savedStates)
        {
            Current = (CSharp_VariableScopeHandling_Class)savedStates.Peek().Clone;
        }

        public new CSharp_VariableScopeHandling_Class Clone
        {
            get
            {
                return (CSharp_VariableScopeHandling_Class)base.Clone;
            }
        }

        public void EnterMethodScope(string methodName,
            IReadOnlyList<string> typeParameters,
            IReadOnlyDictionary<string, List<string>> constraints,
            _g334 scopeKind,
            int parameterCount, bool isShared, string returnType)
        {
            if (Stack.Count > 0 && Stack.Peek().ScopeName == methodName)
            {
                return;
            }

            CSharp_VariableTypeClass variableTypeObject =
                new CSharp_VariableTypeClass(methodName, typeParameters, scopeKind, parameterCount,
                    isShared, returnType, constraints);

            Stack.Push(variableTypeObject);

            UpdateVisibleVariables();
            UpdateVisibleMethods();
        }

        public string CurrentReturnType
        {
            get
            {
                if (Stack.Count > 0)
                {
                    return ((CSharp_VariableTypeClass)Stack.Peek()).ReturnType;
                }
                return "";
            }
        }

        public bool IsCurrentScopeMarked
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

        public IReadOnlyList<MethodDeclarationClassInfo> CurrentMethodOverloads
        {
            get
            {
                if (Stack.Count > 0)
                {
                    return ((CSharp_VariableTypeClass)Stack.Peek()).MethodOverloads;
                }

                return null;
            }
        }

        public static CSharp_VariableScopeHandling_Class Current { get; private set; } = new CSharp_VariableScopeHandling_Class();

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
                _g334 scopeKind, int parameterCount, bool isShared, string returnType,
                IReadOnlyDictionary<string, List<string>> constraints)
                : base(methodName, typeParameters, scopeKind, isShared, constraints)
            {
                ReturnType = returnType;

                if (ScopeName.Length > 0)
                {
                    MethodOverloads = CSharp_SymbolContextHandler.Current.GetMethodOverloads(
                        ScopeName, ScopeName, parameterCount);
                }
            }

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
}
