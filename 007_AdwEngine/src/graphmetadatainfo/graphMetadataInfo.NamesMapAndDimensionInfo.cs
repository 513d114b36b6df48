/*
 * Keeps name and dimension metadata in two classes. TGalratra_NamesMap holds a two-way map between
 * UI names and DB names: two string lists whose positions index parallel arrays, which
 * AddStringPair keeps aligned. Its ReplaceNames rewrites @-delimited names in a statement through
 * that map. TGalratra_DimensionMetaDataInfo keeps up to 101 active dimensions in a fixed array
 * with a separate count, plus a list of empty dimensions, and frees the active dimensions it holds
 * when cleared, reassigned or disposed. Both classes copy through Assign, which their copy
 * constructors call after the default constructor has built the lists.
 */
namespace graphmetadatainfo {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using dimension;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("graphmetadatainfo")]
    public partial class TGalratra_NamesMap : MarshalByRefObject, IDisposable, IPersistentVirtuals {
        /// <summary>
        /// DB names, stored at the position the UI name got in m_UIStringMapToIndex, so one index
        /// links a UI name to its DB name.
        /// </summary>
        internal string[] m_DBStrings;
        /// <summary>
        /// UI names, stored at the position the DB name got in m_DBStringMapToIndex; this is the
        /// reverse of m_DBStrings.
        /// </summary>
        internal string[] m_UIStrings;
        internal TStringList m_UIStringMapToIndex;
        internal TStringList m_DBStringMapToIndex;
        /// <summary>
        /// Names of dimensions marked hidden, tested with IsDimensionHidden.
        /// </summary>
        internal TStringList m_HiddenDimensions;
        /// <summary>
        /// Set by Dispose so a second call does not free the lists again.
        /// </summary>
        protected internal bool Disposed_;

        static TGalratra_NamesMap() {
            // Runs the unit's class constructor first, so unit-level initialization is done before
            // any instance exists.
            RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class t : TClass {
            /// <summary>
            /// Single shared metaclass object, created by the static constructor.
            /// </summary>
            public static t Instance;
            static t() {
                Instance = new t();
                // Makes sure the outer class's static constructor, and with it the unit
                // initialization, has run before the metaclass is used.
                RuntimeHelpers.RunClassConstructor(typeof(TGalratra_NamesMap).TypeHandle);
            }

            public t() {
                this.FInstanceTypeHandle = typeof(TGalratra_NamesMap).TypeHandle;
            }

            /// <summary>
            /// Creates an instance of the class this metaclass describes, using its default
            /// constructor.
            /// </summary>
            public virtual object Create() {
                return new TGalratra_NamesMap();
            }

            public virtual object Create(TGalratra_NamesMap Source) {
                return new TGalratra_NamesMap(Source);
            }
        }

        public TGalratra_NamesMap() {
            // 0x65 gives 101 slots, so the map holds at most 101 pairs.
            this.m_DBStrings = new string[0x65 - 0];
            this.m_UIStrings = new string[0x65 - 0];
            TPersistentHelper.Create(this);
            this.m_UIStringMapToIndex = new TStringList();
            this.m_DBStringMapToIndex = new TStringList();
            this.m_HiddenDimensions = new TStringList();
        }

        /// <summary>
        /// The chained default constructor creates the three string lists before Assign copies into
        /// them.
        /// </summary>
        public TGalratra_NamesMap(TGalratra_NamesMap Source) : this() {
            this.m_DBStrings = new string[0x65 - 0];
            this.m_UIStrings = new string[0x65 - 0];
            this.Assign(Source);
        }

        /// <summary>
        /// Does nothing when Source is not a TGalratra_NamesMap. It copies the lists, then the
        /// array entries for every UI-list index, which works because AddStringPair keeps both
        /// lists the same length.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source) {
            if (Source is TGalratra_NamesMap) {
                TGalratra_NamesMap source = Source as TGalratra_NamesMap;
                this.m_UIStringMapToIndex.Assign(source.m_UIStringMapToIndex);
                this.m_DBStringMapToIndex.Assign(source.m_DBStringMapToIndex);
                int first = 0;
                int last = source.m_UIStringMapToIndex.Count - 1;
                for (int i = first; i <= last; i++) {
                    this.m_UIStrings[i] = source.m_UIStrings[i];
                    this.m_DBStrings[i] = source.m_DBStrings[i];
                }
                this.m_HiddenDimensions.Assign(source.m_HiddenDimensions);
            }
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType() {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(t Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(t Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        [TMethod(4u)]
        public static TClass ClassParent(t Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(t Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(t Self, TClass AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(t Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(t Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Frees the three string lists once; later calls see Disposed_ and do nothing.
        /// </summary>
        public virtual void Dispose() {
            if (!this.Disposed_) {
                this.m_UIStringMapToIndex.Free();
                this.m_DBStringMapToIndex.Free();
                this.m_HiddenDimensions.Free();
                this.Disposed_ = true;
            }
        }

        public void ClearAll() {
        }

        public string ReplaceNames(string statement) {
            string result;
            if (string.IsNullOrEmpty(statement)) {
                result = "";
            } else {
                string name = null;
                string dbName = null;
                string replaced = null;
                bool inName = false;
                string source = statement;
                // The loop uses 1-based positions, so each character is read as source[i - 1].
                int length = (int) Workarounds.Units.Workarounds.StrLen(source);
                for (int i = 1; i <= length; i++) {
                    if (source[i - 1] == '@') {
                        if (inName) {
                            // A name found in the map is emitted as its DB name in brackets.
                            if (this.TranslateUIToDBString(name, ref dbName)) {
                                replaced = replaced + "[" + dbName + "]";
                            } else {
                                bool isEmpty = false;
                                if (string.IsNullOrEmpty(name)) {
                                    isEmpty = true;
                                }
                                if (!isEmpty) {
                                    // "@!@" stands for a literal @ in the output.
                                    if (Borland.Delphi.Units.System.CompareStr(name, "!") == 0) {
                                        replaced = replaced + "@";
                                    } else if ((name[0] == '!') && (name[(name != null) ? (name.Length - 1) : 0] == '!')) {
                                        name = Borland.Delphi.Units.System.Copy(name, 2, 0x7fffffff);
                                        int width = ((name != null) ? name.Length : 0) - 1;
                                        if (name == null) {
                                            name = string.Empty;
                                        }
                                        if (width > name.Length) {
                                            name = name.PadRight(width);
                                        } else {
                                            name = name.Substring(0, width);
                                        }
                                        replaced = replaced + name;
                                    } else {
                                        replaced = replaced + "[" + name + "]";
                                    }
                                } else {
                                    // An empty name, as in "@@", is emitted as "[]" because name
                                    // is null or "".
                                    replaced = replaced + "[" + name + "]";
                                }
                            }
                            // Resets the collected name so the next @...@ starts empty.
                            name = "";
                        }
                        // Each @ flips inName. Characters after an odd, unmatched last @ are
                        // collected into name but never added to the result.
                        inName = !inName;
                        continue;
                    }
                    if (inName) {
                        // Inside a name, characters are collected rather than emitted.
                        name = name + Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(source[i - 1]);
                        continue;
                    }
                    replaced = replaced + Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(source[i - 1]);
                }
                result = replaced;
            }
            return result;
        }

        /// <summary>
        /// TStringList.Add returns the index of the new entry, and that index is used to store the
        /// partner string. The pair is stored in both directions. If a name is added twice, the
        /// lookups still return the partner stored at the first index IndexOf finds.
        /// </summary>
        public void AddStringPair(string FromString, string ToString) {
            this.m_DBStrings[this.m_UIStringMapToIndex.Add(FromString)] = ToString;
            this.m_UIStrings[this.m_DBStringMapToIndex.Add(ToString)] = FromString;
        }

        /// <summary>
        /// Sets ToString and returns true when FromString is in the UI list. Otherwise it returns
        /// false and leaves ToString unchanged, which ReplaceNames depends on.
        /// </summary>
        public bool TranslateUIToDBString(string FromString, ref string ToString) {
            bool found = false;
            int index = this.m_UIStringMapToIndex.IndexOf(FromString);
            if (index >= 0) {
                ToString = this.m_DBStrings[index];
                found = true;
            }
            return found;
        }

        /// <summary>
        /// Reverse of TranslateUIToDBString, looking FromString up in the DB list.
        /// </summary>
        public bool TranslateDBToUIString(string FromString, ref string ToString) {
            bool found = false;
            int index = this.m_DBStringMapToIndex.IndexOf(FromString);
            if (index >= 0) {
                ToString = this.m_UIStrings[index];
                found = true;
            }
            return found;
        }

        [Browsable(false)]
        public TStringList HiddenDimensions {
            get {
                return this.m_HiddenDimensions;
            }
        }

        public void AddHiddenDimension(string Dimension) {
            this.m_HiddenDimensions.Add(Dimension);
        }

        public bool IsDimensionHidden(string Dimension) {
            // IndexOf returns -1 when the name is absent, so any other result means hidden.
            return (-1 != this.m_HiddenDimensions.IndexOf(Dimension));
        }

        public bool DBNameExists(string Dimension) {
            // Tests only the DB side of the map, not the UI names.
            return (-1 != this.m_DBStringMapToIndex.IndexOf(Dimension));
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// The explicit interface members forward to the virtual methods, so an override is reached
        /// through IPersistentVirtuals too.
        /// </summary>
        void IPersistentVirtuals.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistentVirtuals.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner() {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentVirtuals.GetOwner() {
            return this.GetOwner();
        }

        public virtual string GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free() {
            TObjectHelper.Free(this);
        }
    }

    [TUnitName("graphmetadatainfo")]
    public partial class TGalratra_DimensionMetaDataInfo : MarshalByRefObject, IDisposable, IPersistentVirtuals {
        /// <summary>
        /// Fixed array of active dimensions. Only the first m_DimensionsCount slots are in use.
        /// </summary>
        protected internal TLra_Dimension[] m_Dimensions;
        protected internal int m_DimensionsCount;
        protected internal TLra_DimeFuncList m_DimeFunc;
        protected internal TStringList m_RawDataDimes;
        /// <summary>
        /// Empty dimensions kept apart from the active array. They are reached through the
        /// EmptyDims indexer, EmptyDimsCount and GetEmptyDimByName, and are included by
        /// GetListOfAllDims.
        /// </summary>
        protected internal TObjectList m_EmptyDims;
        protected internal TStringList m_DimsDontShowOneValue;
        protected internal bool Disposed_;

        static TGalratra_DimensionMetaDataInfo() {
            // Runs the unit's class constructor, as the names map does, before the class is used.
            RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class u : TClass {
            public static u Instance;
            static u() {
                Instance = new u();
                RuntimeHelpers.RunClassConstructor(typeof(TGalratra_DimensionMetaDataInfo).TypeHandle);
            }

            public u() {
                this.FInstanceTypeHandle = typeof(TGalratra_DimensionMetaDataInfo).TypeHandle;
            }

            public virtual object Create() {
                return new TGalratra_DimensionMetaDataInfo();
            }

            public virtual object Create(TGalratra_DimensionMetaDataInfo Source) {
                return new TGalratra_DimensionMetaDataInfo(Source);
            }
        }

        /// <summary>
        /// Removes the entry at Index by shifting later entries down one slot, nulling the old last
        /// slot and reducing the count. Passing AndFree false leaves the removed object alive for
        /// the caller. Example: with count 3 and Index 0, slots 1 and 2 move to 0 and 1, slot 2
        /// becomes null and the count becomes 2. An Index at or past the count does nothing.
        /// </summary>
        internal void DeleteDimension(int Index, [DefaultParameterValue(true)] bool AndFree) {
            if (Index < this.m_DimensionsCount) {
                if (AndFree) {
                    this.m_Dimensions[Index].Free();
                }
                for (int i = Index; i <= (this.m_DimensionsCount - 2); i++) {
                    this.m_Dimensions[i] = this.m_Dimensions[i + 1];
                }
                this.m_Dimensions[this.m_DimensionsCount - 1] = null;
                this.m_DimensionsCount--;
            }
        }

        internal TLra_Dimension GetEmptyDim(int Index) {
            return (this.m_EmptyDims.get_Items(Index) as TLra_Dimension);
        }

        internal int GetEmptyDimsCount() {
            return this.m_EmptyDims.Count;
        }

        public TGalratra_DimensionMetaDataInfo() {
            // 101 slots, the fixed capacity for active dimensions.
            this.m_Dimensions = new TLra_Dimension[0x65 - 0];
            TPersistentHelper.Create(this);
            this.m_DimensionsCount = 0;
            this.m_DimeFunc = new TLra_DimeFuncList();
            this.m_RawDataDimes = new TStringList();
            this.m_EmptyDims = new TObjectList();
            this.m_DimsDontShowOneValue = new TStringList();
        }

        /// <summary>
        /// The default constructor has already created the helper lists and set the count to 0, so
        /// Assign has no old dimensions to free.
        /// </summary>
        public TGalratra_DimensionMetaDataInfo(TGalratra_DimensionMetaDataInfo Source) : this() {
            this.m_Dimensions = new TLra_Dimension[0x65 - 0];
            this.Assign(Source);
        }

        /// <summary>
        /// Frees this object's current dimensions, then clones each source dimension through its
        /// concrete type's (source, true) constructor, so the copy never shares dimension objects
        /// with Source. Empty dimensions are cloned the same way after the list is cleared. A
        /// Source of another type is ignored.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source) {
            if (Source is TGalratra_DimensionMetaDataInfo) {
                TGalratra_DimensionMetaDataInfo info = Source as TGalratra_DimensionMetaDataInfo;
                int first = 0;
                int last = this.m_DimensionsCount - 1;
                for (int i = first; i <= last; i++) {
                    this.m_Dimensions[i].Free();
                }
                this.m_DimensionsCount = info.m_DimensionsCount;
                int firstSource = 0;
                int lastSource = info.m_DimensionsCount - 1;
                for (int j = firstSource; j <= lastSource; j++) {
                    this.m_Dimensions[j] = Activator.CreateInstance(info.m_Dimensions[j].GetType(), info.m_Dimensions[j], true) as TLra_Dimension;
                }
                this.m_DimeFunc.Assign(info.m_DimeFunc);
                this.m_RawDataDimes.Assign(info.m_RawDataDimes);
                this.m_EmptyDims.Clear();
                int firstEmpty = 0;
                int lastEmpty = info.m_EmptyDims.Count - 1;
                for (int k = firstEmpty; k <= lastEmpty; k++) {
                    this.m_EmptyDims.Add(Activator.CreateInstance(info.m_EmptyDims.get_Items(k).GetType(), info.m_EmptyDims.get_Items(k), true) as TLra_Dimension);
                }
                this.m_DimsDontShowOneValue.Assign(info.m_DimsDontShowOneValue);
            }
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType() {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(u Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(u Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        [TMethod(4u)]
        public static TClass ClassParent(u Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(u Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(u Self, TClass AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(u Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(u Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Frees the active dimensions, the function list and the raw-data list once, guarded by
        /// Disposed_.
        /// </summary>
        public virtual void Dispose() {
            if (!this.Disposed_) {
                int first = 0;
                int last = this.m_DimensionsCount - 1;
                for (int i = first; i <= last; i++) {
                    this.m_Dimensions[i].Free();
                }
                this.m_DimeFunc.Free();
                this.m_RawDataDimes.Free();
                this.Disposed_ = true;
            }
        }

        [Browsable(false)]
        public int DimensionsCount {
            get {
                return this.m_DimensionsCount;
            }
        }

        [Browsable(false)]
        public TLra_DimeFuncList DimeFunc {
            get {
                return this.m_DimeFunc;
            }
        }

        [Browsable(false)]
        public TStringList RawDataDimes {
            get {
                return this.m_RawDataDimes;
            }
        }

        /// <summary>
        /// Linear search of the active dimensions only, using VCLHack.IsStringsEqu. Returns null
        /// when none match.
        /// </summary>
        public TLra_Dimension GetDimensionObj(string DimensionName) {
            int first = 0;
            int last = this.m_DimensionsCount - 1;
            for (int i = first; i <= last; i++) {
                TLra_Dimension dimension = this.m_Dimensions[i];
                if (VCLHack.Units.VCLHack.IsStringsEqu(dimension.DimensionName, DimensionName)) {
                    return dimension;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the slot directly, so an index at or past DimensionsCount gives null or a stale
        /// slot rather than an error.
        /// </summary>
        public TLra_Dimension GetDimensionObj(int index) {
            return this.m_Dimensions[index];
        }

        /// <summary>
        /// Compares upper-cased names, so the match ignores case. Returns the first matching index,
        /// or -1 when none match.
        /// </summary>
        public int GetDimensionIndex(string DimensionName) {
            int result = -1;
            int first = 0;
            int last = this.m_DimensionsCount - 1;
            for (int i = first; i <= last; i++) {
                if (Borland.Delphi.Units.System.CompareStr(SysUtils.UpperCase(this.m_Dimensions[i].DimensionName), SysUtils.UpperCase(DimensionName)) == 0) {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Searches from FromIndex for the first active dimension that is a
        /// TLra_RelatedContinuousDimension whose BaseDimensionName exactly equals ForDimension's
        /// name. CompareStr is case-sensitive here, unlike GetDimensionIndex. Returns null when
        /// nothing matches or FromIndex is at or past the count.
        /// </summary>
        public TLra_Dimension GetRelatedDimension(TLra_Dimension ForDimension, int FromIndex) {
            TLra_Dimension dimension = null;
            TLra_RelatedContinuousDimension relatedDimension = null;
            string forName = ForDimension.DimensionName;
            int index = FromIndex;
            bool found = false;
            while ((index < this.m_DimensionsCount) && !found) {
                TLra_Dimension current = this.m_Dimensions[index];
                if (current is TLra_RelatedContinuousDimension) {
                    relatedDimension = current as TLra_RelatedContinuousDimension;
                    if (Borland.Delphi.Units.System.CompareStr(relatedDimension.BaseDimensionName, forName) == 0) {
                        found = true;
                    }
                }
                // The index advances only while nothing matches, so the loop stops on the match.
                if (!found) {
                    index++;
                }
            }
            if (found) {
                dimension = relatedDimension;
            }
            return dimension;
        }

        /// <summary>
        /// Stores a copy of Dimension, made with its concrete type, and returns that copy; the
        /// caller keeps ownership of the argument. Derived kinds are tested before their bases
        /// (ids before discrete, related before continuous). An unmatched type leaves the slot as
        /// it was, yet the count still advances. There is no check against the 101-slot capacity.
        /// </summary>
        public TLra_Dimension AddDimensionObj(TLra_Dimension Dimension) {
            if (Dimension is TLra_IdsDimension) {
                this.m_Dimensions[this.m_DimensionsCount] = new TLra_IdsDimension(Dimension, true);
            } else if (Dimension is TLra_DiscreteDimension) {
                this.m_Dimensions[this.m_DimensionsCount] = new TLra_DiscreteDimension(Dimension, true);
            } else if (Dimension is TLra_RelatedContinuousDimension) {
                this.m_Dimensions[this.m_DimensionsCount] = new TLra_RelatedContinuousDimension(Dimension, true);
            } else if (Dimension is TLra_ContinuousDimension) {
                this.m_Dimensions[this.m_DimensionsCount] = new TLra_ContinuousDimension(Dimension, true);
            }
            TLra_Dimension dimension = this.m_Dimensions[this.m_DimensionsCount];
            this.m_DimensionsCount++;
            return dimension;
        }

        /// <summary>
        /// Unlike AddDimensionObj, this stores the given object itself, so this class later frees
        /// it in ClearDimensions, Assign, DeleteDimension or Dispose.
        /// </summary>
        public void AppendDimension(TLra_Dimension Dimension) {
            this.m_Dimensions[this.m_DimensionsCount] = Dimension;
            this.m_DimensionsCount++;
        }

        /// <summary>
        /// Frees the active dimensions from last to first and resets the count to 0. It also
        /// empties the function list, raw-data list, empty-dimension list and the list of
        /// dimensions that do not show one value.
        /// </summary>
        public void ClearDimensions() {
            for (int i = this.m_DimensionsCount - 1; i >= 0; i--) {
                this.m_Dimensions[i].Free();
            }
            this.m_DimensionsCount = 0;
            this.m_DimeFunc.Clear();
            this.m_RawDataDimes.Clear();
            this.m_EmptyDims.Clear();
            this.m_DimsDontShowOneValue.Clear();
        }

        /// <summary>
        /// Fills DimList with references, not copies: the active dimensions in array order first,
        /// then the empty ones.
        /// </summary>
        public void GetListOfAllDims(TDimensionList DimList) {
            DimList.Clear();
            int first = 0;
            int last = this.m_DimensionsCount - 1;
            for (int i = first; i <= last; i++) {
                DimList.Add(this.m_Dimensions[i]);
            }
            int firstEmpty = 0;
            int lastEmpty = this.m_EmptyDims.Count - 1;
            for (int j = firstEmpty; j <= lastEmpty; j++) {
                DimList.Add(this.m_EmptyDims.get_Items(j) as TLra_Dimension);
            }
        }

        [Browsable(false)]
        public int EmptyDimsCount {
            get {
                return this.GetEmptyDimsCount();
            }
        }

        /// <summary>
        /// IndexerName makes the indexer appear as EmptyDims, and it indexes the empty-dimension
        /// list, not the active array.
        /// </summary>
        [Browsable(false), IndexerName("EmptyDims")]
        public TLra_Dimension this[int Index] {
            get {
                return this.GetEmptyDim(Index);
            }
        }

        /// <summary>
        /// Same search as GetDimensionObj by name, but over the empty dimensions.
        /// </summary>
        public TLra_Dimension GetEmptyDimByName(string DimName) {
            int first = 0;
            int last = this.EmptyDimsCount - 1;
            for (int i = first; i <= last; i++) {
                TLra_Dimension dimension = this[i];
                if (VCLHack.Units.VCLHack.IsStringsEqu(dimension.DimensionName, DimName)) {
                    return dimension;
                }
            }
            return null;
        }

        /// <summary>
        /// Active dimensions take precedence. The empty list is searched only when no active
        /// dimension has the name.
        /// </summary>
        public TLra_Dimension GetAnyDimByName(string DimName) {
            TLra_Dimension dimensionObj = this.GetDimensionObj(DimName);
            if (dimensionObj == null) {
                dimensionObj = this.GetEmptyDimByName(DimName);
            }
            return dimensionObj;
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// Forwards to the virtual AssignTo so that overrides also apply through the interface.
        /// </summary>
        void IPersistentVirtuals.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistentVirtuals.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner() {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentVirtuals.GetOwner() {
            return this.GetOwner();
        }

        public virtual string GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free() {
            TObjectHelper.Free(this);
        }
    }
}
