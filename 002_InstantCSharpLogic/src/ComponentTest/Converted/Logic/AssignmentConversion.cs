    /// <summary>
    /// Holds one declared member (its name, class, file, parameters, accessor flags and optional
    /// signature text) and rewrites references to that member inside a code string. Instances come
    /// from the two factory methods or the constructor, and per-file copies come from Clone and the
    /// static copying method. ReplaceClassLevelReferences and ReplaceReferences pick a scope and a
    /// search name, then call ReplaceAll. ReplaceAll finds each occurrence and asks
    /// MethodReferenceMatcher whether it matches, and the boolean single-position method asks the
    /// same for one index. ApplyReplacement then edits the code and shifts the index and nextIndex
    /// cursors so the caller resumes past its edits. mHasPartialMatch is set by MarkPartialMatches
    /// and passed to every matcher call.
    /// </summary>
    internal sealed class _g2900
    {
        /// <summary>
        /// When set, ReplaceClassLevelReferences runs a second pass for the name with a leading
        /// underscore. It is assigned only when the constructor gets applyAccessorOptions true.
        /// </summary>
        private readonly bool mMatchUnderscoredName;

        /// <summary>
        /// When set, ApplyReplacement turns reads into get_ calls and writable assignments into
        /// set_ calls. It is assigned only when applyAccessorOptions is true.
        /// </summary>
        private readonly bool mUseAccessorMethods;

        /// <summary>
        /// Set by MarkPartialMatches when a same-named entry differs from its owner in having zero
        /// versus nonzero _g352. It is passed to every MethodReferenceMatcher call.
        /// </summary>
        private bool mHasPartialMatch;

        public bool IsImplementation { get; }

        public bool IsOverride { get; }

        public bool HasCustomAccessors { get; }

        public bool IsWritable { get; }

        public bool IsSuppressed { get; }

        public bool ConvertToStatic { get; }

        public string AccessModifier { get; }

        public bool IsGlobal { get; }

        public bool IsModuleMember { get; }

        public Copyright_LorriVik_g346 Definition { get; }

        public _g2468 Signature { get; private set; }

        public System.Collections.Generic.IReadOnlyList<_g2735> _g260 { get; private set; }

        public bool MarkedAsConstant { get; private set; }

        public string ClassName { get; private set; }

        public string FilePath { get; private set; }

        public int FileId { get; private set; }

        public NameConflict Kind { get; private set; }

        public string ReplacementName { get; private set; }

        /// <summary>
        /// The factories seed this list with the declaration's own file path through the collection
        /// initializer, and the static copying method appends one more path to the copy.
        /// </summary>
        public System.Collections.Generic.List<string> RelatedFilePaths { get; private set; } = new System.Collections.Generic.List<string>();

        /// <summary>
        /// The accessor-related flags (IsWritable, HasCustomAccessors, mUseAccessorMethods,
        /// IsSuppressed, mMatchUnderscoredName) stay false unless applyAccessorOptions is true.
        /// Parameters are stored as given, so a null list stays null.
        /// </summary>
        public _g2900(string name, string className, string filePath, string priorCode, string code, string nextCode, bool isGlobal, bool isModuleMember, bool applyAccessorOptions, bool isMethod, bool isOverloaded, string replacementName, NameConflict kind, bool convertToStatic, bool hasCustomAccessors, bool isWritable, bool useAccessorMethods, bool isSuppressed, bool matchUnderscoredName, int parameterCount, int requiredParameterCount, System.Collections.Generic.IReadOnlyList<_g2735> parameters, bool isProperty, bool addPublic, bool isImplementation, bool isOverride, bool omitAccessModifier, bool isDefaultProperty)
        {
            _g260 = parameters;
            Definition = new Copyright_LorriVik_g346(name, isMethod, false, applyAccessorOptions, parameterCount, requiredParameterCount, isProperty, isOverloaded, isDefaultProperty);
            // Both factory methods pass omitAccessModifier true, so members built through them get
            // an empty AccessModifier.
            AccessModifier = omitAccessModifier ? "" : ConversionSettings.DefaultAccess.Trim();
            IsGlobal = isGlobal;
            IsModuleMember = isModuleMember;
            // FileId comes from shared current-file state, not from filePath. Relocate and the
            // static copying method overwrite it later.
            FileId = _g2744._g2018._g1067;
            ClassName = className;
            FilePath = filePath;
            IsImplementation = isImplementation;
            IsOverride = isOverride;
            if (applyAccessorOptions)
            {
                IsWritable = isWritable;
                HasCustomAccessors = hasCustomAccessors;
            }
            ConvertToStatic = convertToStatic;
            Kind = kind;
            ReplacementName = replacementName;
            if (applyAccessorOptions)
            {
                mUseAccessorMethods = useAccessorMethods;
                IsSuppressed = isSuppressed;
                mMatchUnderscoredName = matchUnderscoredName;
            }
            // With empty priorCode, Signature stays null. Every matcher call guards for this with
            // Signature != null before reading IsDelegate.
            if (priorCode.Length > 0)
            {
                Signature = new _g2468(priorCode, code, nextCode, false, new _g492(priorCode, code), addPublic);
            }
        }

        /// <summary>
        /// MemberwiseClone copies only references, so Definition and Signature stay shared with the
        /// source, and a later Relocate on the copy renames the shared Definition. The parameter
        /// list is rebuilt through each parameter's Clone, and RelatedFilePaths goes through the
        /// same helper with no selector.
        /// </summary>
        public _g2900 Clone
        {
            get
            {
                var assignment = (_g2900)this.MemberwiseClone();
                assignment._g260 = _g580._g487<_g2735>(_g260, parameter => parameter.Clone);
                assignment.RelatedFilePaths = _g580._g487<string>(RelatedFilePaths, null);
                return assignment;
            }
        }

        public string ExtendedTypeName { get; private set; } = "";

        public bool IsDefaultProperty => IsSuppressed;

        public Copyright_LorriVik_g346 Class => Definition;

        public System.Collections.Generic.IReadOnlyList<_g2735> Parameters => _g260;

        /// <summary>
        /// ExtendedTypeName starts empty, so this stays false until SetExtendedType receives at
        /// least one non-empty part.
        /// </summary>
        public bool IsExtension
        {
            get
            {
                return ExtendedTypeName.Length > 0;
            }
        }

        /// <summary>
        /// The parts are joined as type, generic arguments, then array bounds. For example, "List",
        /// "[]" and "&lt;int&gt;" give "List&lt;int&gt;[]".
        /// </summary>
        public void SetExtendedType(string typeName, string arrayBounds, string genericArguments)
        {
            ExtendedTypeName = typeName + genericArguments + arrayBounds;
        }

        /// <summary>
        /// Reports whether Signature is present. It can be set by the constructor when priorCode is
        /// non-empty, or rebuilt by the signature refresh method.
        /// </summary>
        public bool _g2909
        {
            get
            {
                return Signature != null;
            }
        }

        /// <summary>
        /// MarkedAsConstant is passed to every matcher call, and once set it cannot be cleared.
        /// </summary>
        public void _g2813()
        {
            MarkedAsConstant = true;
        }

        /// <summary>
        /// Copies source through Clone, appends relatedFilePath to the copy, and retargets its
        /// class, file path and file id. The given fileId is used directly, while Relocate looks it
        /// up from the path.
        /// </summary>
        public static _g2900 _g2910(_g2900 source, string className, int fileId, string filePath, string relatedFilePath)
        {
            var newAssignment = source.Clone;
            newAssignment.RelatedFilePaths.Add(relatedFilePath);
            newAssignment.ClassName = className;
            newAssignment.FilePath = filePath;
            newAssignment.FileId = fileId;
            return newAssignment;
        }

        /// <summary>
        /// Code text is taken from the declaration, and a declaration inside a region forces
        /// addPublic false. applyAccessorOptions is passed true, so HasCustomAccessors and
        /// IsWritable come from the declaration. useAccessorMethods, isSuppressed and
        /// matchUnderscoredName are passed false. The member is built as a non-method with zero
        /// counts and null parameters.
        /// </summary>
        public static _g2900 CreateForModuleMember(MemberDeclaration declaration, string className, bool addPublic)
        {
            declaration.GetCode(out string priorCode, out string code, out string nextCode, out bool inRegion);
            if (inRegion)
            {
                addPublic = false;
            }
            return new _g2900(declaration.Name, className, _g5._g9, priorCode, code, nextCode, false, declaration.IsModuleMember, true, false, declaration.IsOverloaded, "", NameConflict.None, false, declaration.HasCustomAccessors, declaration.IsWritable, false, false, false, 0, 0, null, false, addPublic, false, false, true, false)
            {
                RelatedFilePaths =
                {
                    declaration.FilePath,
                },
            };
        }

        /// <summary>
        /// Only method declarations supply code text. Any other declaration gets empty strings, so
        /// its Signature stays null. applyAccessorOptions is false, so every accessor flag remains
        /// false. The counts and the last constructor flag come from the declaration's Definition.
        /// </summary>
        public static _g2900 CreateForMember(MemberDeclaration declaration, string className, bool addPublic)
        {
            string priorCode, code, nextCode;
            if (declaration.Definition.IsMethod)
            {
                declaration.GetCode(out priorCode, out code, out nextCode, out bool inRegion);
                if (inRegion)
                {
                    addPublic = false;
                }
            }
            else
            {
                priorCode = "";
                code = "";
                nextCode = "";
            }
            // A null parameter collection stays null rather than becoming an empty list. Each
            // parameter is cloned, and the clone is reset after it is added, so the declaration's
            // own parameters keep their state.
            System.Collections.Generic.List<_g2735> parameterList;
            if (declaration.Parameters == null)
            {
                parameterList = null;
            }
            else
            {
                parameterList = new System.Collections.Generic.List<_g2735>();
                foreach (var parameter in declaration.Parameters)
                {
                    var copy = parameter.Clone;
                    parameterList.Add(copy);
                    copy.Reset();
                }
            }
            return new _g2900(declaration.Name, className, _g5._g9, priorCode, code, nextCode, false, declaration.IsModuleMember, false, declaration.Definition.IsMethod, declaration.IsOverloaded, "", NameConflict.None, false, false, false, false, false, false, declaration.Definition._g352, declaration.Definition._g353, parameterList, false, addPublic, false, false, true, declaration.Definition._g354)
            {
                RelatedFilePaths =
                {
                    declaration.FilePath,
                }
            };
        }

        /// <summary>
        /// An empty filePath gives FileId 0; otherwise the id is looked up from the path. The
        /// rename goes to the Definition instance, which clones share.
        /// </summary>
        public void Relocate(string name, string className, string filePath)
        {
            FileId = filePath.Length > 0 ? MemberResolver.GetFileId(filePath) : 0;
            ClassName = className;
            FilePath = filePath;
            Definition.Rename(name, className);
        }

        /// <summary>
        /// Uses two directions. If the owner's _g352 is 0, the owner itself is flagged on the first
        /// same-named entry whose _g352 is above 0. Otherwise, the first same-named entry with
        /// _g352 equal to 0 is flagged instead of the owner. For example, an owner "Total" with
        /// _g352 of 2 and a listed "Total" with 0 flags the listed entry. The loop stops at the
        /// first flag.
        /// </summary>
        public static void MarkPartialMatches(System.Collections.Generic.IReadOnlyList<_g2900> assignments, _g2900 ownerAssignment)
        {
            foreach (var assignment in assignments)
            {
                if (ownerAssignment.Definition._g352 == 0)
                {
                    if (!ownerAssignment.mHasPartialMatch && assignment.Definition._g352 > 0 && assignment.Definition._name == ownerAssignment.Definition._name)
                    {
                        ownerAssignment.mHasPartialMatch = true;
                        break;
                    }
                }
                else
                {
                    if (assignment.Definition._g352 == 0 && assignment.Definition._name == ownerAssignment.Definition._name)
                    {
                        assignment.mHasPartialMatch = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Tries one match at position i with global scope. It passes true where ReplaceAll passes
        /// false for the argument after sourceName. It returns false for ignored or suppressed
        /// members, an empty ClassName, a matcher miss or a failed replacement. It also returns
        /// false after a successful edit when the member is a property whose Signature is a
        /// delegate.
        /// </summary>
        public bool _g2913(ref string code, ref int i, Copyright_LorriVik_g2281 context, bool inConstructor, System.Text.StringBuilder builder, string typeName, System.Collections.Generic.List<string> otherClasses, int otherClassCount, bool firstActionStored, ref bool constructNeeded, bool addConstructCheckForConst)
        {
            if (Definition.IsIgnored)
            {
                return false;
            }
            if (!IsSuppressed && ClassName.Length > 0)
            {
                if (MethodReferenceMatcher.Copyright_LorriVik_g866(code, Definition._name, i, _g334.Global, FilePath, FileId, RelatedFilePaths, out string replacement, out int matchEnd, out int nextIndex, out string sourceName, true, typeName, Definition, firstActionStored, _g332.UserCode, _g260, MarkedAsConstant, false, mHasPartialMatch, Signature != null && Signature.IsDelegate))
                {
                    if (ApplyReplacement(ref code, context, ref matchEnd, ref i, ref nextIndex, Definition._name, replacement, sourceName, builder, otherClasses, otherClassCount, ref constructNeeded, addConstructCheckForConst, false, inConstructor, typeName))
                    {
                        if (!Definition.IsProperty || !Signature.IsDelegate)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void ReplaceClassLevelReferences(ref string code, Copyright_LorriVik_g2281 context, bool inConstructor, System.Text.StringBuilder builder, string typeName, System.Collections.Generic.List<string> otherClasses, int otherClassCount, bool firstActionStored, ref bool constructNeeded, bool addConstructCheckForConst)
        {
            if (Definition.IsIgnored)
            {
                return;
            }

            // The plain name is handled first, then the underscore variant, with underscoreVariant
            // true so ApplyReplacement strips the underscore and qualifies the reference.
            ReplaceAll(ref code, context, inConstructor, Definition._name, _g334.ClassLevel, typeName, firstActionStored, builder, otherClasses, otherClassCount, false, ref constructNeeded, addConstructCheckForConst);

            if (mMatchUnderscoredName)
            {
                ReplaceAll(ref code, context, inConstructor, "_" + Definition._name, _g334.ClassLevel, typeName, firstActionStored, builder, otherClasses, otherClassCount, true, ref constructNeeded, addConstructCheckForConst);
            }
        }

        public void ReplaceReferences(ref string code, string className, Copyright_LorriVik_g2281 context, bool inConstructor, System.Text.StringBuilder builder, string typeName, System.Collections.Generic.List<string> otherClasses, int otherClassCount, bool firstActionStored, ref bool constructNeeded, bool addConstructCheckForConst)
        {
            if (Definition.IsIgnored)
            {
                return;
            }

            // Shared members take precedence. They are searched at class level with className as
            // the qualifying type, and the method returns before the global branch.
            if (Definition.IsShared)
            {
                ReplaceAll(ref code, context, inConstructor, Definition._name, _g334.ClassLevel, className, firstActionStored, builder, otherClasses, otherClassCount, false, ref constructNeeded, addConstructCheckForConst);
                return;
            }

            // Members that are neither shared, global nor module members leave the code untouched
            // here.
            if (IsGlobal || IsModuleMember)
            {
                ReplaceAll(ref code, context, inConstructor, Definition._name, _g334.Global, typeName, firstActionStored, builder, otherClasses, otherClassCount, false, ref constructNeeded, addConstructCheckForConst);
            }
        }

        public void ReplaceAll(ref string code, Copyright_LorriVik_g2281 context, bool inConstructor, string name, _g334 scope, string typeName, bool firstActionStored, System.Text.StringBuilder builder, System.Collections.Generic.List<string> otherClasses, int otherClassCount, bool underscoreVariant, ref bool constructNeeded, bool addConstructCheckForConst)
        {
            // Suppressed members take only this path. Only at class level, each occurrence
            // followed by '(' and not preceded by a particular character gets a prefix and "."
            // inserted before it. The method then returns without the matcher.
            if (IsSuppressed)
            {
                var defaultIndex = -1;
                while (scope == _g334.ClassLevel && (defaultIndex = _g1575._g1617(code, name, defaultIndex + 1, false)) > -1)
                {
                    if (_g1575._g1630(code, defaultIndex + name.Length) == '(' && _g798._g804(code, defaultIndex - 1) != _g810._g847)
                    {
                        code = code.Insert(defaultIndex, _g810._g849 + ".");
                    }
                }
                return;
            }

            // If the code has no '(' at all, no occurrence can carry the arguments that a nonzero
            // _g353 demands, so the scan is skipped.
            if (Definition._g353 > 0 && code.IndexOf('(') == -1)
            {
                return;
            }

            var index = -1;
            var plainIdentifier = _g798._g803(name);
            while ((index = _g1575._g1614(code, name, index + 1, plainIdentifier)) > -1)
            {
                // This flag is checked before each match so a long scan can stop midway, and edits
                // already made stay in code.
                if (AppCore._g43)
                {
                    return;
                }
                if (MethodReferenceMatcher.Copyright_LorriVik_g866(code, name, index, scope, FilePath, FileId, RelatedFilePaths, out var replacement, out var matchEnd, out var nextIndex, out var sourceName, false, typeName, Definition, firstActionStored, _g332.UserCode, _g260, MarkedAsConstant, false, mHasPartialMatch, Signature != null && Signature.IsDelegate))
                {
                    // The return value is ignored. ApplyReplacement may move index past inserted
                    // qualifiers, so the next search starts after them.
                    ApplyReplacement(ref code, context, ref matchEnd, ref index, ref nextIndex, name, replacement, sourceName, builder, otherClasses, otherClassCount, ref constructNeeded, addConstructCheckForConst, underscoreVariant, inConstructor, typeName);
                }
            }
        }

        /// <summary>
        /// Edits the code in stages and returns false only when the argument list cannot be found,
        /// argument conversion fails or gives nothing, or the name cannot be found again. It
        /// returns true early when the signature step reports done. Each insertion increases
        /// nextIndex by the inserted length so the caller resumes after the edit.
        /// </summary>
        public bool ApplyReplacement(ref string code, Copyright_LorriVik_g2281 context, ref int matchEnd, ref int index, ref int nextIndex, string name, string replacement, string sourceName, System.Text.StringBuilder builder, System.Collections.Generic.List<string> otherClasses, int otherClassCount, ref bool constructNeeded, bool addConstructCheckForConst, bool underscoreVariant, bool inConstructor, string typeName)
        {
            // Properties without accessor methods go through one helper. Otherwise, when _g353 is
            // 0, another helper runs, and when it reports processed, nextIndex moves forward by
            // two.
            if (Definition.IsProperty && !mUseAccessorMethods)
            {
                _g2410._g2423(ref code, name, index, ref nextIndex);
            }
            else if (Definition._g353 == 0)
            {
                _g2410._g2422(ref code, out bool processed, name, index, Signature != null && (Signature.ArraySuffix.Length > 0 || Signature.HasIndexer), Definition._g347, Definition._g352 > 0 && Definition._g353 == 0);
                if (processed)
                {
                    nextIndex += 2;
                }
            }
            if (Definition._g352 > 0)
            {
                // The length before the generic rewrite is kept so nextIndex moves by exactly the
                // growth. For example, code growing from 40 to 46 characters moves nextIndex by 6.
                var previousLength = code.Length;
                if (GenericTypeOfUtil.Copyright_LorriVik_g2171(ref code, out string _, false, index, index + name.Length + 1))
                {
                    nextIndex += code.Length - previousLength;
                }
                if (mUseAccessorMethods && Definition._g353 == 0)
                {
                    _g2410._g2422(ref code, out bool accessorProcessed, name, index, Signature.ArraySuffix.Length > 0 || Signature.HasIndexer, true, true);
                    if (accessorProcessed)
                    {
                        nextIndex += 2;
                    }
                }

                // The opening and closing parentheses after the name are found here, and either
                // one missing ends the call with false. The argument text between them feeds the
                // conversion.
                var open = _g1208._g1249(code, index, name);
                if (open == -1)
                {
                    return false;
                }

                var close = _g290._g295(code, open);
                if (close == -1)
                {
                    return false;
                }
                var args = _g290._g292(code, open, close);
                if (args.Length > 0)
                {
                    var convertedArgs = _g2410.ElvaLin_g2411(ref code, Definition, _g260, context, args, name, builder, otherClasses, otherClassCount, replacement, sourceName, out var failed, out var constructAdded, out var relocated, ref constructNeeded, addConstructCheckForConst);
                    // Adding a construct notifies the context objects before the failure check, so
                    // that notification happens even when the conversion is rejected.
                    if (constructAdded)
                    {
                        context.Copyright_LorriVik_g2311._g3045();
                        if (context._g2313)
                        {
                            context._g2314._g3044(true);
                            context._g2314._g3045(true);
                        }
                    }
                    if (convertedArgs.Length == 0 | failed)
                    {
                        return false;
                    }

                    // A construct or relocation changed the text before the name, so index is
                    // found again by searching from the start of the code, which picks the first
                    // occurrence. The parenthesis positions are then recomputed.
                    if (constructAdded | relocated)
                    {
                        index = _g1575._g1617(code, name, 0, false);
                        if (index == -1)
                        {
                            return false;
                        }
                        open = _g1208._g1249(code, index, name);
                        close = _g290._g295(code, open);
                        nextIndex = close + 1;
                    }
                    // The old argument text is replaced with the converted text, and close moves
                    // by the length difference. For example, "a, b" (4 characters) becoming "a, b,
                    // 0" (7) moves close by 3, and nextIndex lands just past it.
                    code = _g558._g563(code, open + 1, args.Length, convertedArgs);
                    close += convertedArgs.Length - args.Length;
                    nextIndex = close + 1;
                }

                // With accessor methods, an assignment to the name, split into left and right
                // sides, becomes a set_ call when the member is writable. Any other use becomes a
                // get_ call by inserting "get_" at index.
                if (mUseAccessorMethods)
                {
                    if (MethodReferenceMatcher._g862(code, name, index, out var leftSide, out var rightSide))
                    {
                        if (IsWritable)
                        {
                            // Defaults are filled in only when not every parameter is required and
                            // at least _g353 arguments are already present. For example, with
                            // _g352 3, _g353 1 and existing argument "x", the defaults of
                            // parameters 2 and 3 are appended before the close, each preceded by
                            // ", ".
                            if (Definition._g352 > Definition._g353)
                            {
                                close = _g290._g295(code, open);
                                if (close > -1)
                                {
                                    var existingArgs = _g290.ElvaLin_g291(code, open, close);
                                    int suppliedCount;
                                    if (existingArgs.Length == 0)
                                    {
                                        suppliedCount = 0;
                                    }
                                    else
                                    {
                                        // An empty argument string counts as zero; otherwise the
                                        // count is the number of comma-separated pieces.
                                        suppliedCount = _g1575.Copyright_LorriVik_g1611(existingArgs, ',', false).Count;
                                    }
                                    if (suppliedCount >= Definition._g353)
                                    {
                                        for (var position = suppliedCount + 1; position <= Definition._g352; position++)
                                        {
                                            // No comma is added before the first argument, which
                                            // happens only when no arguments were supplied and
                                            // _g353 is 0.
                                            if (position > 1)
                                            {
                                                code = code.Insert(close, ", ");
                                                close += ", ".Length;
                                            }
                                            code = code.Insert(close, _g260[position - 1].DefaultValue);
                                            close += _g260[position - 1].DefaultValue.Length;
                                            nextIndex += _g260[position - 1].DefaultValue.Length;
                                        }
                                    }
                                }
                            }
                            // After the helper rewrites the assignment into a setter call, open,
                            // name and nextIndex shift by the 4 characters of "set_". Later checks
                            // then look for the new name.
                            var setterPrefix = "set_";
                            Copyright_LorriVik_g941._g949(ref code, name, index, rightSide, leftSide, setterPrefix + name);
                            open += setterPrefix.Length;
                            name = setterPrefix + name;
                            nextIndex += setterPrefix.Length;
                        }
                    }
                    else
                    {
                        code = code.Insert(index, "get_");
                        name = "get_" + name;
                        nextIndex += "get_".Length;
                    }
                }

                // When the matcher gave no source name, one is built from the argument text and
                // the parameters.
                if (Definition._g347 && sourceName.Length == 0 && args.Length > 0)
                {
                    sourceName = MemberResolver.BuildSourceName(args, _g260);
                }
            }

            // When the name still sits at index, the signature's type, generic arguments and array
            // suffix may be rederived from sourceName and replacement. Otherwise the stored
            // Signature is used. If the signature step reports done, the rename and underscore
            // steps are skipped. If not, index shifts by however far matchEnd moved.
            if (Definition._g347 || (Definition.IsProperty && HasCustomAccessors))
            {
                if (index < code.Length && _g1575.Copyright_LorriVik_g1591(code, index, name, false, false))
                {
                    var priorCode = Signature.TypeName;
                    var signatureCode = Signature.GenericArguments;
                    var nextCode = Signature.ArraySuffix;
                    _g2468 signature;
                    if (_g780._g784(sourceName, Signature.Context, replacement, ref priorCode, ref signatureCode, ref nextCode, false))
                    {
                        signature = new _g2468(priorCode, signatureCode, nextCode, false, new _g492(), false);
                    }
                    else
                    {
                        signature = Signature;
                    }
                    var savedMatchEnd = matchEnd;
                    _g2468._g2512(signature, ref code, ref matchEnd, ref nextIndex, out var done);
                    if (done)
                    {
                        return true;
                    }

                    index += matchEnd - savedMatchEnd;
                }
            }

            // Only when this option is off and the text at index passes the check with last
            // argument false but fails it with true, the span is overwritten with name.
            if (!Options.Copyright_LorriVik_g2561._g2617 && index < code.Length && !_g1575.Copyright_LorriVik_g1591(code, index, name, false, true) && _g1575.Copyright_LorriVik_g1591(code, index, name, false, false))
            {
                code = _g558._g563(code, index, name.Length, name);
            }

            // A non-empty ReplacementName replaces the name's text at index.
            if (ReplacementName.Length > 0 && index < code.Length && _g1575.Copyright_LorriVik_g1591(code, index, name, false, false))
            {
                code = _g558._g563(code, index, name.Length, ReplacementName);
            }

            /* need to get rid of underscore and write with a 'this' explicit or 'objectname.' */
            if (underscoreVariant && index < code.Length - 1 && _g1575.Copyright_LorriVik_g1591(code, index, name, false, true) && name.StartsWith('_'))
            {
                // Outside a constructor, an assignment to a non-writable member is reported as a
                // read-only error, but the rewrite below still runs.
                if (!inConstructor && !IsWritable && _g558.Copyright_LorriVik_g571(_g558._g562(code), name + "="))
                {
                    Copyright_LorriVik_g886._g908(_g367.CantAssignToReadOnlyPropertyOutsideOfConstructors);
                }
                // The underscore is removed. The reference is qualified only when the matcher gave
                // no replacement: shared members get the type name, others get "this.". For
                // example, "_count" in a shared member of "Totals" becomes "Totals.count", and
                // index and nextIndex move by 7.
                code = code.Remove(index, 1);
                if (replacement.Length == 0)
                {
                    if (Definition.IsShared)
                    {
                        code = code.Insert(index, typeName + ".");
                        index += typeName.Length + 1;
                        nextIndex += typeName.Length + 1;
                    }
                    else
                    {
                        code = code.Insert(index, "this.");
                        index += "this.".Length;
                        nextIndex += "this.".Length;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Resets every stored parameter. A null or empty list is a no-op.
        /// </summary>
        public void _g2917()
        {
            if (_g260 == null || _g260.Count == 0)
            {
                return;
            }

            for (var i = 0; i < _g260.Count; i++)
            {
                _g260[i].Reset();
            }
        }

        /// <summary>
        /// Signature must already be set, because its Context is read first. The signature is
        /// rebuilt only when the context index is non-negative and the stored contents at that
        /// index are non-empty. Otherwise it is left as is.
        /// </summary>
        public void _g2918()
        {
            if (Signature.Context.Copyright_LorriVik_g456 > -1)
            {
                var priorContents = _g2744._g2018._g540(Signature.Context.Copyright_LorriVik_g456);
                if (priorContents.Length > 0)
                {
                    _g1208.Copyright_LorriVik_g1251(priorContents, out var priorCode, out var code, out var nextCode);
                    var cleanedPriorCode = _g1989.Copyright_LorriVik_g2001(priorCode);
                    _g1840._g1847(ref code, ref nextCode);
                    Signature = new _g2468(cleanedPriorCode, code, nextCode, false, new _g492(), false);
                }
            }
        }
    }
