using System;
using System.Collections.Generic;

namespace ICSharpCode.CodeConverter.CSharp.VB
{
    internal sealed class VBasic_FieldWithHoldersClass
    {
        public string _name
        {
            get;
        }

        public bool HasInitializer { get; }

        public bool IsShared
        {
            get;
        }

        public bool IsReadOnly
        {
            get;
        }

        public bool IsWithEvents { get; }

        public string Initializer
        {
            get;
            private set;
        }

        public string ConvertedTypeModifier
        {
            get;
            private set;
        }

        public string ConvertedTypeQualifier
        {
            get;
            private set;
        }

        public NameOfExpressionClassInfo DeferredTypeExpression
        {
            get;
            private set;
        }

        public string TypeName
        {
            get;
            private set;
        }

        public string TypeQualifier
        {
            get;
            private set;
        }

        public string TypeModifier
        {
            get;
            private set;
        }

        public ConstructorInvocationClassInfo ConstructorInvocation
        {
            get;
            private set;
        }

        public HashSet<_g335> TypeKinds
        {
            get;
            private set;
        } = new HashSet<_g335>();

        public VBasic_FieldWithHoldersClass(string name, bool isShared,
            bool isReadOnly, string initializer, string typeName, string typeModifier, string typeQualifier,
            NameOfExpressionClassInfo deferredTypeExpression, bool isWithEvents)
        {
            if (Helper_Functions.SkipSymbolLookup)
            {
                this.TypeName = typeName;
            }
            else if (typeName.Length == 0)
            {
                this.TypeName = typeName;
            }
            else
            {
                int symbolKind = typeQualifier.Length > 0 ? Symbol_Handling.GetSymbolKind(typeQualifier) : 0;

                Symbol_Classes.CSharp_SymbolInfoClass symbolInfoObject;
                if (CSharp_SymbolContextHandler.Current.TryGetSymbol(typeName, symbolKind, out symbolInfoObject))
                {
                    this.TypeName = symbolInfoObject.ConvertedName;
                }
                else
                {
                    this.TypeName = typeName;
                }
            }

            this.TypeModifier = typeModifier;
            this.TypeQualifier = typeQualifier;
            this.DeferredTypeExpression = deferredTypeExpression;

            this._name = name;
            IsShared = isShared;
            IsReadOnly = isReadOnly;
            HasInitializer = initializer.Length > 0;
            Initializer = initializer;
            IsWithEvents = isWithEvents;

            ConvertedTypeQualifier = Symbol_Handling.ConvertQualifier(TypeQualifier);
            ConvertedTypeModifier = Type_Conversion_Handler.ConvertTypeModifier(TypeModifier);

            this.CreateConstructorInvocation();

            if (initializer.Length > 0)
            {
                ConvertInitializer(ConstructorInvocation, typeName, typeModifier, ref initializer);
                Initializer = initializer;
            }
        }

        public VBasic_FieldWithHoldersClass Clone
        {
            get
            {
                var output = (VBasic_FieldWithHoldersClass)MemberwiseClone();

                if (TypeKinds != null)
                {
                    output.TypeKinds = _g580._g487(TypeKinds, null);
                }
                if (DeferredTypeExpression != null)
                {
                    output.DeferredTypeExpression = DeferredTypeExpression.Clone;
                }

                return output;
            }
        }

        void CreateConstructorInvocation()
        {
            ConstructorInvocation = new ConstructorInvocationClassInfo(TypeName, TypeQualifier, TypeModifier);
        }

        public void ResolveDeferredType()
        {
            if (DeferredTypeExpression.ExpressionIndex > -1)
            {
                string innerExpressionsString = CSharp_VariableScopeHandling_Class.Current.GetExpressionText(DeferredTypeExpression.ExpressionIndex);
                if (innerExpressionsString.Length > 0)
                {
                    DeferredTypeExpression.Reset();

                    Type_Conversion_Handler.SplitTypeName(innerExpressionsString, out string symbol, out string symbolContext, out string originalSymbolKind);

                    TypeName = symbol;
                    TypeQualifier = symbolContext;
                    TypeModifier = originalSymbolKind;

                    ConvertedTypeQualifier = Symbol_Handling.ConvertQualifier(TypeQualifier);
                    ConvertedTypeModifier = Type_Conversion_Handler.ConvertTypeModifier(TypeModifier);

                    this.CreateConstructorInvocation();
                }
            }
        }

        public void ApplyDefaultInitializer()
        {
            if (this.Initializer == "null" && TypeModifier.Length == 0)
            {
                var constructorInvocationObject = ConstructorInvocation;
                if (!(constructorInvocationObject != null && constructorInvocationObject.IsResolved))
                {
                    string vbType;

                    if (ConstructorInvocation.ResolvedTypeKind != _g335.None)
                    {
                        vbType = Keyword_Handler.GetDefaultValue(ConstructorInvocation.ResolvedTypeKind);
                    }
                    else
                    {
                        vbType = Keyword_Handler.GetDefaultValue(TypeName, TypeQualifier, true);
                    }

                    this.Initializer = vbType;
                }
            }
        }

        public static void ConvertInitializer(ConstructorInvocationClassInfo constructorInvocation, string typeName, string typeModifier, ref string initializer)
        {
            if (typeModifier.Length == 0)
            {
                if (initializer == "\"\"" && Type_Kind_Handler.GetTypeKind(typeName) == _g335.Object)
                {
                    initializer = "null";
                    return;
                }

                if (constructorInvocation != null)
                {
                    constructorInvocation.AdjustInitializer(ref initializer, false);
                }

                Constant_Names_Converter.ReplaceQualifiedMembers(ref initializer, false, "ControlChars");
                Constant_Names_Converter.ReplaceMembers(ref initializer, false, "Constants");
            }
        }
    }
}
