using System;
using System.Collections.Generic;
using ConstructorInvocationClassInfo = _g2523;
using NameOfExpressionClassInfo = _g492;
using VBasic_FieldWithHoldersClass = _g2735;

    internal sealed partial class _g2735
    {
        public string _name
        {
            get;
        }

        public bool _g1774 { get; }

        public bool IsByRef
        {
            get;
        }

        public bool IsOut
        {
            get;
        }

        public bool _g1778 { get; }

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

        public HashSet<_g335> _g2739
        {
            get;
            private set;
        } = new HashSet<_g335>();

        /// <summary>
        /// Order matters here. TypeName must be settled before CreateConstructorInvocation, and the
        /// invocation must exist before ConvertInitializer, which reads it.
        /// </summary>
        public _g2735(string name, bool isShared,
            bool isReadOnly, string initializer, string typeName, string typeModifier, string typeQualifier,
            NameOfExpressionClassInfo deferredTypeExpression, bool isWithEvents)
        {
            // The given type name is kept when the static flag checked first is set or when the
            // name is empty. Otherwise the name goes through the symbol lookup, and the given name
            // is used if that lookup fails.
            if (Copyright_LorriVik_g741._g747)
            {
                this.TypeName = typeName;
            }
            else if (typeName.Length == 0)
            {
                this.TypeName = typeName;
            }
            else
            {
                // A symbol kind of 0 is passed when there is no qualifier.
                int symbolKind = typeQualifier.Length > 0 ? Symbol_Handling.GetSymbolKind(typeQualifier) : 0;

                _g2919 symbolInfoObject;
                if (_g2820._g2018._g1139(typeName, symbolKind, out symbolInfoObject))
                {
                    this.TypeName = symbolInfoObject._name;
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
            IsByRef = isShared;
            IsOut = isReadOnly;
            // This is computed from the initializer as given, before any conversion, so it stays
            // true even if the conversion rewrites the text.
            _g1774 = initializer.Length > 0;
            Initializer = initializer;
            _g1778 = isWithEvents;

            ConvertedTypeQualifier = Symbol_Handling.ConvertQualifier(TypeQualifier);
            ConvertedTypeModifier = Type_Conversion_Handler.ConvertTypeModifier(TypeModifier);

            this.CreateConstructorInvocation();

            // The initializer conversion receives the type name as given, not the resolved
            // TypeName.
            if (initializer.Length > 0)
            {
                ConvertInitializer(ConstructorInvocation, typeName, typeModifier, ref initializer);
                Initializer = initializer;
            }
        }

        /// <summary>
        /// MemberwiseClone leaves reference members shared. The set and the deferred expression are
        /// reassigned here, but ConstructorInvocation stays shared between the original and the
        /// clone.
        /// </summary>
        public VBasic_FieldWithHoldersClass Clone
        {
            get
            {
                var output = (VBasic_FieldWithHoldersClass)MemberwiseClone();

                if (_g2739 != null)
                {
                    output._g2739 = _g580._g487(_g2739, null);
                }
                if (DeferredTypeExpression != null)
                {
                    output.DeferredTypeExpression = DeferredTypeExpression._g487;
                }

                return output;
            }
        }

        void CreateConstructorInvocation()
        {
            ConstructorInvocation = new ConstructorInvocationClassInfo(TypeName, TypeQualifier, TypeModifier);
        }

        /// <summary>
        /// DeferredTypeExpression must be non-null here. Nothing changes unless its index is above
        /// -1 and the text found for it is non-empty. The new TypeName is taken as split, without
        /// the lookup the constructor does.
        /// </summary>
        public void ResolveDeferredType()
        {
            if (DeferredTypeExpression.Copyright_LorriVik_g456 > -1)
            {
                string innerExpressionsString = _g2744._g2018._g540(DeferredTypeExpression.Copyright_LorriVik_g456);
                if (innerExpressionsString.Length > 0)
                {
                    DeferredTypeExpression.Copyright_LorriVik_g496();

                    Type_Conversion_Handler.SplitTypeName(innerExpressionsString, out string symbol, out string symbolContext, out string originalSymbolKind);

                    TypeName = symbol;
                    TypeQualifier = symbolContext;
                    TypeModifier = originalSymbolKind;

                    // This re-derives the same dependents, in the same order, as the constructor.
                    ConvertedTypeQualifier = Symbol_Handling.ConvertQualifier(TypeQualifier);
                    ConvertedTypeModifier = Type_Conversion_Handler.ConvertTypeModifier(TypeModifier);

                    this.CreateConstructorInvocation();
                }
            }
        }

        /// <summary>
        /// This only acts when the initializer is exactly "null", there is no type modifier and the
        /// invocation is not nullable. In that case the literal is replaced by the default for the
        /// type's category, or by the default looked up by name when the category is None.
        /// </summary>
        public void ApplyDefaultInitializer()
        {
            if (this.Initializer == "null" && TypeModifier.Length == 0)
            {
                var constructorInvocationObject = ConstructorInvocation;
                if (!(constructorInvocationObject != null && constructorInvocationObject.IsNullable))
                {
                    string vbType;

                    if (ConstructorInvocation.Category != _g335.None)
                    {
                        vbType = DefaultValues.Get(ConstructorInvocation.Category);
                    }
                    else
                    {
                        vbType = DefaultValues.Get(TypeName, TypeQualifier, true);
                    }

                    this.Initializer = vbType;
                }
            }
        }

        /// <summary>
        /// This does nothing when a type modifier is present. An empty string literal assigned to
        /// an Object type becomes "null" and returns early, which skips the remaining rewrites.
        /// </summary>
        public static void ConvertInitializer(ConstructorInvocationClassInfo constructorInvocation, string typeName, string typeModifier, ref string initializer)
        {
            if (typeModifier.Length == 0)
            {
                if (initializer == "\"\"" && _g1442._g1505(typeName) == _g335.Object)
                {
                    initializer = "null";
                    return;
                }

                // The rewrites run in a fixed order: the constructor invocation first, then
                // ControlChars, then Constants.
                if (constructorInvocation != null)
                {
                    constructorInvocation.TryConvert(ref initializer, false);
                }

                _g3174.Copyright_LorriVik_g3206(ref initializer, false, "ControlChars");
                _g3174._g3205(ref initializer, false, "Constants");
            }
        }
    }
