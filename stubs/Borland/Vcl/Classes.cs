// Stand-in for Delphi's Classes and Contnrs units (Borland.Vcl.Classes / Borland.Vcl.Units.Classes):
// TPersistent, TComponent (a System.ComponentModel.Component), TStrings/TStringList, TList, TObjectList,
// TComponentList, streams, TCollection and TThread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl
{
    public delegate void TNotifyEvent(object Sender);
    public delegate void TThreadMethod();
    [Flags] public enum TShiftState { Empty = 0, ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 }
    public enum TDuplicates { dupIgnore, dupAccept, dupError }
    public enum TSeekOrigin { soBeginning, soCurrent, soEnd }
    [Flags] public enum TComponentState { csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16 }

    public partial class EStringListError : Exception { public EStringListError(string Msg) : base(Msg) { } }
    public partial class EListError : Exception { public EListError(string Msg) : base(Msg) { } }

    /// <summary>Base of assignable objects.</summary>
    [Serializable]
    public partial class TPersistent : MarshalByRefObject, IDisposable, IPersistentVirtuals
    {
        public virtual void Assign(TPersistent Source) { TPersistentHelper.Assign(this, Source); }
        protected internal virtual void AssignTo(TPersistent Dest) { TPersistentHelper.AssignTo(this, Dest); }
        void IPersistentVirtuals.AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TPersistent) AssignTo((TPersistent)Dest); else TPersistentHelper.AssignTo(this, Dest);
        }
        protected internal virtual void DefineProperties(TFiler Filer) { }
        void IPersistentVirtuals.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
        protected internal virtual TPersistent GetOwner() { return null; }
        MarshalByRefObject IPersistentVirtuals.GetOwner() { return GetOwner(); }
        public virtual string GetNamePath() { return GetType().Name; }
        public virtual void Dispose() { }
        public void Free() { Dispose(); }
    }

    /// <summary>A VCL component: a .NET Component with an owner that frees what it owns.</summary>
    public partial class TComponent : Component
    {
        internal TComponent FOwner;
        internal readonly List<TComponent> FComponents = new List<TComponent>();
        string FName = "";
        public object Tag;
        protected internal TComponentState FComponentState;

        public TComponent(Component AOwner)
        {
            TComponent O = AOwner as TComponent;
            if (O != null) O.InsertComponent(this);
        }
        /// <summary>
        /// Any string is accepted as the name, and null becomes "". No identifier or duplicate
        /// check is made, unlike Delphi's TComponent, which raises when the name is not a valid
        /// identifier or when another component of the same owner already has it.
        /// </summary>
        public virtual string Name { get { return FName; } set { FName = value ?? ""; } }
        public TComponent Owner { get { return FOwner; } }
        public TComponentState ComponentState { get { return FComponentState; } }
        public int ComponentCount { get { return FComponents.Count; } }
        public TComponent get_Components(int Index) { return FComponents[Index]; }
        public int ComponentIndex
        {
            get { return FOwner == null ? -1 : FOwner.FComponents.IndexOf(this); }
            set { if (FOwner != null) { FOwner.FComponents.Remove(this); FOwner.FComponents.Insert(Math.Max(0, Math.Min(value, FOwner.FComponents.Count)), this); } }
        }
        public void InsertComponent(TComponent AComponent)
        {
            if (AComponent.FOwner != null) AComponent.FOwner.RemoveComponent(AComponent);
            FComponents.Add(AComponent);
            AComponent.FOwner = this;
        }
        public void RemoveComponent(TComponent AComponent)
        {
            FComponents.Remove(AComponent);
            AComponent.FOwner = null;
        }
        /// <summary>
        /// An empty AName matches the first owned component whose Name is empty, unlike Delphi's
        /// FindComponent, which returns nil for an empty name.
        /// </summary>
        public TComponent FindComponent(string AName)
        {
            foreach (TComponent C in FComponents)
                if (string.Equals(C.Name, AName, StringComparison.OrdinalIgnoreCase)) return C;
            return null;
        }
        public void DestroyComponents()
        {
            while (FComponents.Count > 0)
            {
                TComponent C = FComponents[FComponents.Count - 1];
                RemoveComponent(C);
                C.Dispose();
            }
        }
        /// <summary>Called by the .dfm loader for a nested object that is not a control, menu item or action.</summary>
        protected internal virtual void SetParentComponent(TComponent AParent) { }
        internal void SetParentComponent_(TComponent AParent) { SetParentComponent(AParent); }
        protected internal virtual void Loaded() { FComponentState &= ~TComponentState.csLoading; }
        protected internal bool Disposed_;
        bool FDestroyed;
        /// <summary>Delphi's destructor: frees the owned components and leaves the owner. Runs once, from Free/Dispose.</summary>
        public virtual void Destroy()
        {
            FComponentState |= TComponentState.csDestroying;
            DestroyComponents();
            if (FOwner != null) FOwner.RemoveComponent(this);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && !FDestroyed) { FDestroyed = true; Destroy(); }
            base.Dispose(disposing);
        }
        public void Free() { Dispose(); }
    }

    /// <summary>TComponent's methods for any component.</summary>
    public static partial class TComponentHelper
    {
        public static MarshalByRefObject get_Owner(Component C) { return GetOwner(C); }
        public static TComponentState get_ComponentState(Component C) { TComponent T = C as TComponent; return T == null ? 0 : T.ComponentState; }
        public static Component get_Components(Component C, int Index) { return Owned(C)[Index]; }
        public static int get_ComponentCount(Component C) { return Owned(C).Count; }
    }

    /// <summary>A list of strings, each with an object.</summary>
    [Serializable]
    public abstract partial class TStrings : TPersistent, IEnumerable<string>
    {
        [NonSerialized] int FUpdateCount;
        public char Delimiter = ',';
        public char QuoteChar = '"';
        public char NameValueSeparator = '=';
        public bool StrictDelimiter;
        public string LineBreak = "\r\n";

        public abstract int Count { get; }
        public abstract string get_Strings(int Index);
        public abstract void set_Strings(int Index, string S);
        public abstract object get_Objects(int Index);
        public abstract void set_Objects(int Index, object AObject);
        public abstract void Insert(int Index, string S);
        public abstract void Delete(int Index);
        public abstract void Clear();
        public virtual void InsertObject(int Index, string S, object AObject) { Insert(Index, S); set_Objects(Index, AObject); }

        public string this[int Index] { get { return get_Strings(Index); } set { set_Strings(Index, value); } }
        public TStrings Strings { get { return this; } }
        public TStringsValues Values { get { return new TStringsValues(this); } }

        public virtual int Add(string S) { int I = Count; Insert(I, S); return I; }
        public virtual int AddObject(string S, object AObject) { int I = Add(S); set_Objects(I, AObject); return I; }
        public void AddStrings(TStrings Strings)
        {
            BeginUpdate();
            try { for (int i = 0; i < Strings.Count; i++) AddObject(Strings.get_Strings(i), Strings.get_Objects(i)); }
            finally { EndUpdate(); }
        }
        public override void Assign(TPersistent Source)
        {
            TStrings S = Source as TStrings;
            if (S == null) { base.Assign(Source); return; }
            BeginUpdate();
            try { Clear(); Delimiter = S.Delimiter; QuoteChar = S.QuoteChar; NameValueSeparator = S.NameValueSeparator; AddStrings(S); }
            finally { EndUpdate(); }
        }
        public void BeginUpdate() { if (FUpdateCount++ == 0) SetUpdateState(true); }
        public void EndUpdate() { if (--FUpdateCount == 0) SetUpdateState(false); }
        protected virtual void SetUpdateState(bool Updating) { }
        protected bool Updating { get { return FUpdateCount > 0; } }

        protected virtual int CompareStrings(string S1, string S2) { return string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase); }
        public virtual int IndexOf(string S)
        {
            for (int i = 0; i < Count; i++) if (CompareStrings(get_Strings(i), S) == 0) return i;
            return -1;
        }
        /// <summary>True when Strings holds the same strings in the same order (case-sensitive, as the VCL's).</summary>
        public bool Equals(TStrings Strings)
        {
            if (Strings == null || Strings.Count != Count) return false;
            for (int i = 0; i < Count; i++) if (get_Strings(i) != Strings.get_Strings(i)) return false;
            return true;
        }
        public int IndexOfObject(object AObject)
        {
            for (int i = 0; i < Count; i++) if (Equals(get_Objects(i), AObject)) return i;
            return -1;
        }
        public int IndexOfName(string Name)
        {
            for (int i = 0; i < Count; i++)
            {
                string S = get_Strings(i);
                int P = S.IndexOf(NameValueSeparator);
                if (P >= 0 && CompareStrings(S.Substring(0, P), Name) == 0) return i;
            }
            return -1;
        }
        public string get_Names(int Index)
        {
            string S = get_Strings(Index);
            int P = S.IndexOf(NameValueSeparator);
            return P >= 0 ? S.Substring(0, P) : "";
        }
        public string get_ValueFromIndex(int Index)
        {
            string S = get_Strings(Index);
            int P = S.IndexOf(NameValueSeparator);
            return P >= 0 ? S.Substring(P + 1) : "";
        }
        public string get_Values(string Name)
        {
            int I = IndexOfName(Name);
            return I >= 0 ? get_ValueFromIndex(I) : "";
        }
        /// <summary>Sets Name=Value; an empty value deletes the entry.</summary>
        public void set_Values(string Name, string Value)
        {
            int I = IndexOfName(Name);
            if (string.IsNullOrEmpty(Value)) { if (I >= 0) Delete(I); return; }
            if (I < 0) Add(Name + NameValueSeparator + Value);
            else set_Strings(I, Name + NameValueSeparator + Value);
        }
        public virtual void Exchange(int Index1, int Index2)
        {
            string S = get_Strings(Index1); object O = get_Objects(Index1);
            set_Strings(Index1, get_Strings(Index2)); set_Objects(Index1, get_Objects(Index2));
            set_Strings(Index2, S); set_Objects(Index2, O);
        }
        public virtual void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex == NewIndex) return;
            string S = get_Strings(CurIndex); object O = get_Objects(CurIndex);
            Delete(CurIndex);
            InsertObject(NewIndex, S, O);
        }

        public virtual string Text
        {
            get { StringBuilder SB = new StringBuilder(); for (int i = 0; i < Count; i++) SB.Append(get_Strings(i)).Append("\r\n"); return SB.ToString(); }
            set
            {
                BeginUpdate();
                try
                {
                    Clear();
                    if (!string.IsNullOrEmpty(value))
                    {
                        string[] L = value.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                        int N = L.Length; if (N > 0 && L[N - 1] == "") N--;
                        for (int i = 0; i < N; i++) Add(L[i]);
                    }
                }
                finally { EndUpdate(); }
            }
        }
        public string GetText() { return Text; }
        public void SetText(string S) { Text = S; }

        string QuoteIfNeeded(string S, char Delim)
        {
            bool Need = S.Length == 0 ? false : S.IndexOf(QuoteChar) >= 0 || S.IndexOf(Delim) >= 0 || (!StrictDelimiter && S.Any(c => c <= ' '));
            return Need ? QuoteChar + S.Replace(QuoteChar.ToString(), new string(QuoteChar, 2)) + QuoteChar : S;
        }
        public string DelimitedText
        {
            get
            {
                if (Count == 1 && get_Strings(0) == "") return new string(QuoteChar, 2);
                return string.Join(Delimiter.ToString(), Enumerable.Range(0, Count).Select(i => QuoteIfNeeded(get_Strings(i), Delimiter)));
            }
            set { SetDelimited(value, Delimiter, QuoteChar, StrictDelimiter); }
        }
        public string CommaText
        {
            get
            {
                char D = Delimiter, Q = QuoteChar; bool SD = StrictDelimiter;
                Delimiter = ','; QuoteChar = '"'; StrictDelimiter = false;
                try { return DelimitedText; } finally { Delimiter = D; QuoteChar = Q; StrictDelimiter = SD; }
            }
            set { SetDelimited(value, ',', '"', false); }
        }
        /// <summary>Delphi's DelimitedText parser: quoted items, and (unless strict) blanks also separate.</summary>
        void SetDelimited(string Value, char Delim, char Quote, bool Strict)
        {
            BeginUpdate();
            try
            {
                Clear();
                if (Value == null) return;
                int P = 0, L = Value.Length;
                Func<char, bool> IsSep = c => c == Delim || (!Strict && c > '\0' && c <= ' ');
                if (!Strict) while (P < L && Value[P] > '\0' && Value[P] <= ' ') P++;
                while (P < L)
                {
                    StringBuilder SB = new StringBuilder();
                    if (Value[P] == Quote)
                    {
                        P++;
                        while (P < L)
                        {
                            if (Value[P] == Quote) { if (P + 1 < L && Value[P + 1] == Quote) { SB.Append(Quote); P += 2; continue; } P++; break; }
                            SB.Append(Value[P++]);
                        }
                        while (P < L && !IsSep(Value[P])) SB.Append(Value[P++]);
                    }
                    else while (P < L && !IsSep(Value[P])) SB.Append(Value[P++]);
                    Add(SB.ToString());
                    if (!Strict) while (P < L && Value[P] > '\0' && Value[P] <= ' ') P++;
                    if (P < L && Value[P] == Delim)
                    {
                        P++;
                        if (P == L) Add("");
                        if (!Strict) while (P < L && Value[P] > '\0' && Value[P] <= ' ') P++;
                    }
                }
            }
            finally { EndUpdate(); }
        }

        public virtual void LoadFromFile(string FileName)
        {
            using (FileStream F = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                LoadFromStream(F);
        }
        public virtual void LoadFromStream(Stream S)
        {
            // Disposing the StreamReader also closes the stream it reads, so a stream passed here
            // (including a TStream's FStream) is closed after loading. Delphi's LoadFromStream
            // leaves the stream open.
            using (StreamReader R = new StreamReader(S, Encoding.Default, true)) Text = R.ReadToEnd();
        }
        public void LoadFromStream(TStream S) { LoadFromStream(S.FStream); }
        public virtual void SaveToFile(string FileName)
        {
            using (FileStream F = new FileStream(FileName, FileMode.Create, FileAccess.Write)) SaveToStream(F);
        }
        /// <summary>Writes the lines in that encoding, with its preamble.</summary>
        public void SaveToFile(string FileName, Encoding AEncoding)
        {
            using (FileStream F = new FileStream(FileName, FileMode.Create, FileAccess.Write))
            {
                byte[] P = AEncoding.GetPreamble(); F.Write(P, 0, P.Length);
                byte[] B = AEncoding.GetBytes(Text); F.Write(B, 0, B.Length);
            }
        }
        public virtual void SaveToStream(Stream S)
        {
            byte[] B = Encoding.Default.GetBytes(Text);
            S.Write(B, 0, B.Length);
        }
        public void SaveToStream(TStream S) { SaveToStream(S.FStream); }

        public IEnumerator<string> GetEnumerator() { for (int i = 0; i < Count; i++) yield return get_Strings(i); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The Values[name] view of a TStrings.</summary>
    public partial struct TStringsValues
    {
        readonly TStrings FOwner;
        public TStringsValues(TStrings AOwner) { FOwner = AOwner; }
        public string this[string Name] { get { return FOwner.get_Values(Name); } set { FOwner.set_Values(Name, value); } }
    }

    [Serializable]
    public partial class TStringList : TStrings
    {
        // Plain arrays, so that SoapFormatter can save a TStringList.
        string[] FStrings = new string[0];
        object[] FObjects = new object[0];
        int FCount;
        bool FSorted, FCaseSensitive;
        public TDuplicates Duplicates = TDuplicates.dupIgnore;
        public bool OwnsObjects;
        [NonSerialized] public TNotifyEvent OnChange;

        public TStringList() { }
        public TStringList(bool AOwnsObjects) { OwnsObjects = AOwnsObjects; }

        public override int Count { get { return FCount; } }
        public int Capacity { get { return FStrings.Length; } set { if (value >= FCount) { Array.Resize(ref FStrings, value); Array.Resize(ref FObjects, value); } } }
        void Check(int Index) { if (Index < 0 || Index >= FCount) throw new EStringListError("List index out of bounds (" + Index + ")"); }
        void RemoveAt(int Index)
        {
            Array.Copy(FStrings, Index + 1, FStrings, Index, FCount - Index - 1);
            Array.Copy(FObjects, Index + 1, FObjects, Index, FCount - Index - 1);
            FCount--; FStrings[FCount] = null; FObjects[FCount] = null;
        }
        void InsertAt(int Index, string S, object O)
        {
            if (FCount == FStrings.Length) Capacity = Math.Max(4, FCount * 2);
            Array.Copy(FStrings, Index, FStrings, Index + 1, FCount - Index);
            Array.Copy(FObjects, Index, FObjects, Index + 1, FCount - Index);
            FStrings[Index] = S; FObjects[Index] = O; FCount++;
        }
        public override string get_Strings(int Index) { Check(Index); return FStrings[Index]; }
        public override void set_Strings(int Index, string S)
        {
            if (FSorted) throw new EStringListError("Operation not allowed on sorted list");
            Check(Index); FStrings[Index] = S ?? ""; Changed();
        }
        public override object get_Objects(int Index) { Check(Index); return FObjects[Index]; }
        public override void set_Objects(int Index, object AObject) { Check(Index); FObjects[Index] = AObject; Changed(); }
        public override void Insert(int Index, string S)
        {
            if (FSorted) throw new EStringListError("Operation not allowed on sorted list");
            InsertItem(Index, S, null);
        }
        public override void InsertObject(int Index, string S, object AObject)
        {
            if (FSorted) throw new EStringListError("Operation not allowed on sorted list");
            InsertItem(Index, S, AObject);
        }
        void InsertItem(int Index, string S, object O)
        {
            if (Index < 0 || Index > FCount) throw new EStringListError("List index out of bounds (" + Index + ")");
            InsertAt(Index, S ?? "", O); Changed();
        }
        public override int Add(string S) { return AddObject(S, null); }
        public override int AddObject(string S, object AObject)
        {
            int I;
            if (!FSorted) I = FCount;
            else if (Find(S, out I))
            {
                if (Duplicates == TDuplicates.dupIgnore) return I;
                if (Duplicates == TDuplicates.dupError) throw new EStringListError("String list does not allow duplicates");
            }
            InsertItem(I, S, AObject);
            return I;
        }
        public override void Delete(int Index)
        {
            Check(Index);
            object O = FObjects[Index];
            RemoveAt(Index);
            if (OwnsObjects) TObjectHelper.Free(O);
            Changed();
        }
        /// <summary>
        /// OnChange fires even when the list is already empty, unlike Delphi's TStringList.Clear,
        /// which does nothing when Count is 0.
        /// </summary>
        public override void Clear()
        {
            if (OwnsObjects) for (int i = 0; i < FCount; i++) TObjectHelper.Free(FObjects[i]);
            FStrings = new string[0]; FObjects = new object[0]; FCount = 0; Changed();
        }
        public override void Exchange(int Index1, int Index2)
        {
            Check(Index1); Check(Index2);
            string S = FStrings[Index1]; FStrings[Index1] = FStrings[Index2]; FStrings[Index2] = S;
            object O = FObjects[Index1]; FObjects[Index1] = FObjects[Index2]; FObjects[Index2] = O;
            Changed();
        }
        public override void Move(int CurIndex, int NewIndex)
        {
            Check(CurIndex);
            string S = FStrings[CurIndex]; object O = FObjects[CurIndex];
            RemoveAt(CurIndex);
            InsertAt(NewIndex, S, O);
            Changed();
        }
        void Changed() { if (!Updating) OnChange?.Invoke(this); }
        protected override void SetUpdateState(bool Updating) { if (!Updating) OnChange?.Invoke(this); }

        public bool CaseSensitive { get { return FCaseSensitive; } set { FCaseSensitive = value; if (FSorted) Sort(); } }
        protected override int CompareStrings(string S1, string S2)
        {
            return FCaseSensitive ? string.Compare(S1, S2, StringComparison.CurrentCulture) : string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase);
        }
        public bool Sorted { get { return FSorted; } set { if (value && !FSorted) Sort(); FSorted = value; } }
        public virtual void Sort() { CustomSort((L, a, b) => L.CompareStrings(L.FStrings[a], L.FStrings[b])); }
        /// <summary>
        /// The list is reordered and Changed fires even when Sorted is set or Count is 0 or 1.
        /// Delphi's CustomSort does nothing in those cases. OrderBy is a stable sort, so equal
        /// strings keep their relative order, which Delphi's quicksort does not promise.
        /// </summary>
        public void CustomSort(Func<TStringList, int, int, int> Compare)
        {
            int[] Idx = Enumerable.Range(0, FCount).ToArray();
            List<int> Sorted = Idx.OrderBy(i => i, Comparer<int>.Create((a, b) => Compare(this, a, b))).ToList();
            string[] S = Sorted.Select(i => FStrings[i]).ToArray();
            object[] O = Sorted.Select(i => FObjects[i]).ToArray();
            FStrings = S; FObjects = O;
            Changed();
        }
        /// <summary>Binary search of a sorted list; Index is where S is or would go.</summary>
        public virtual bool Find(string S, out int Index)
        {
            int L = 0, H = FCount - 1; bool Found = false;
            while (L <= H)
            {
                int I = (L + H) >> 1;
                int C = CompareStrings(FStrings[I], S);
                if (C < 0) L = I + 1;
                else { H = I - 1; if (C == 0) { Found = true; if (Duplicates != TDuplicates.dupAccept) L = I; } }
            }
            Index = L;
            return Found;
        }
        public override int IndexOf(string S)
        {
            if (!FSorted) return base.IndexOf(S);
            int I; return Find(S, out I) ? I : -1;
        }
        public override void Dispose() { if (OwnsObjects) Clear(); }
    }

    public enum TListAssignOp { laCopy, laAnd, laOr, laXor, laSrcUnique, laDestUnique }

    /// <summary>A list of objects (Delphi's TList of pointers).</summary>
    public partial class TList : TPersistent, IEnumerable
    {
        protected internal readonly List<object> FList = new List<object>();
        public int Count
        {
            get { return FList.Count; }
            // Shrinking Count drops the items without calling Notify, so a TObjectList does not
            // free them. Delphi's TList deletes each dropped item, which does notify.
            set { while (FList.Count < value) FList.Add(null); if (FList.Count > value) FList.RemoveRange(value, FList.Count - value); }
        }
        public int Capacity { get { return FList.Capacity; } set { FList.Capacity = value; } }
        void Check(int Index) { if (Index < 0 || Index >= FList.Count) throw new EListError("List index out of bounds (" + Index + ")"); }
        public object this[int Index] { get { return get_Items(Index); } set { set_Items(Index, value); } }
        public TList Items { get { return this; } }
        /// <summary>The items themselves.</summary>
        public List<object> List { get { return FList; } }
        public object get_Items(int Index) { Check(Index); return FList[Index]; }
        public void set_Items(int Index, object Item) { Check(Index); object Old = FList[Index]; FList[Index] = Item; if (!ReferenceEquals(Old, Item)) Notify(Old, false); }
        /// <summary>
        /// Add and Insert never call Notify with Added true, unlike Delphi's TList, which notifies
        /// on each non-nil addition. An out-of-range index in Insert, Exchange or Move throws
        /// ArgumentOutOfRangeException from List&lt;object&gt;, not EListError.
        /// </summary>
        public int Add(object Item) { FList.Add(Item); return FList.Count - 1; }
        public void Insert(int Index, object Item) { FList.Insert(Index, Item); }
        public virtual void Delete(int Index) { Check(Index); object O = FList[Index]; FList.RemoveAt(Index); Notify(O, false); }
        public int Remove(object Item) { int I = IndexOf(Item); if (I >= 0) Delete(I); return I; }
        public object Extract(object Item) { int I = IndexOf(Item); if (I < 0) return null; FList.RemoveAt(I); return Item; }
        /// <summary>
        /// Besides the same reference, an item also matches when its Equals returns true, unlike
        /// Delphi's TList, which compares pointers only.
        /// </summary>
        public int IndexOf(object Item) { for (int i = 0; i < FList.Count; i++) if (ReferenceEquals(FList[i], Item) || (FList[i] != null && FList[i].Equals(Item))) return i; return -1; }
        public virtual void Clear() { while (FList.Count > 0) Delete(FList.Count - 1); }
        public void Exchange(int Index1, int Index2) { object O = FList[Index1]; FList[Index1] = FList[Index2]; FList[Index2] = O; }
        public void Move(int CurIndex, int NewIndex) { object O = FList[CurIndex]; FList.RemoveAt(CurIndex); FList.Insert(NewIndex, O); }
        public object First() { return get_Items(0); }
        public object Last() { return get_Items(FList.Count - 1); }
        public void Pack() { FList.RemoveAll(o => o == null); }
        public void Sort(Comparison<object> Compare) { FList.Sort(Compare); }
        /// <summary>Set operations with ListA (and ListB: then this list is first set to ListA, and ListB is the operand).</summary>
        public void Assign(TList ListA, TListAssignOp AOperator = TListAssignOp.laCopy, TList ListB = null)
        {
            // Every operation changes FList directly, without Delete or Notify, so a TObjectList
            // does not free the items that Assign removes. Delphi's Assign goes through Clear and
            // Delete, which do free them.
            TList Src = ListA;
            if (ListB != null) { Assign(ListA); Src = ListB; }
            if (Src == null) return;
            switch (AOperator)
            {
                case TListAssignOp.laCopy: FList.Clear(); FList.AddRange(Src.FList); break;
                case TListAssignOp.laAnd: FList.RemoveAll(o => Src.IndexOf(o) < 0); break;
                case TListAssignOp.laOr: foreach (object O in Src.FList) if (IndexOf(O) < 0) FList.Add(O); break;
                case TListAssignOp.laXor:
                    {
                        List<object> Add = Src.FList.FindAll(o => IndexOf(o) < 0);
                        FList.RemoveAll(o => Src.IndexOf(o) >= 0);
                        FList.AddRange(Add);
                        break;
                    }
                case TListAssignOp.laSrcUnique: FList.RemoveAll(o => Src.IndexOf(o) >= 0); break;
                case TListAssignOp.laDestUnique: { List<object> Keep = Src.FList.FindAll(o => IndexOf(o) < 0); FList.Clear(); FList.AddRange(Keep); break; }
            }
        }
        protected virtual void Notify(object Item, bool Added) { }
        public override void Dispose() { Clear(); }
        public IEnumerator GetEnumerator() { return FList.GetEnumerator(); }
    }

    /// <summary>A first-in first-out list of objects (Contnrs.TQueue).</summary>
    public partial class TQueue : IDisposable
    {
        readonly Queue<object> FItems = new Queue<object>();
        public int Count() { return FItems.Count; }
        public bool AtLeast(int ACount) { return FItems.Count >= ACount; }
        public object Push(object AItem) { FItems.Enqueue(AItem); return AItem; }
        public object Pop() { return FItems.Count == 0 ? null : FItems.Dequeue(); }
        public object Peek() { return FItems.Count == 0 ? null : FItems.Peek(); }
        public void Dispose() { FItems.Clear(); }
        public void Free() { Dispose(); }
    }

    /// <summary>A list that frees its objects on delete when OwnsObjects is set.</summary>
    public partial class TObjectList : TList
    {
        public bool OwnsObjects = true;
        public TObjectList() { }
        public TObjectList(bool AOwnsObjects) { OwnsObjects = AOwnsObjects; }
        protected override void Notify(object Item, bool Added) { if (!Added && OwnsObjects) TObjectHelper.Free(Item); }
    }

    public partial class TComponentList : TObjectList
    {
        /// <summary>
        /// A component freed elsewhere stays in this list, unlike Delphi's TComponentList, which
        /// removes it through free notification.
        /// </summary>
        public TComponentList() { }
        public TComponentList(bool AOwnsObjects) : base(AOwnsObjects) { }
        public new TComponent get_Items(int Index) { return (TComponent)base.get_Items(Index); }
    }

    /// <summary>A stream over a .NET Stream.</summary>
    public partial class TStream : TPersistent
    {
        protected internal Stream FStream;
        protected TStream() { }
        public TStream(Stream AStream) { FStream = AStream; }
        public long Position { get { return FStream.Position; } set { FStream.Position = value; } }
        public virtual long Size { get { return FStream.Length; } set { FStream.SetLength(value); } }
        public long Seek(long Offset, TSeekOrigin Origin) { return FStream.Seek(Offset, (SeekOrigin)(int)Origin); }
        public long Seek(long Offset, int Origin) { return FStream.Seek(Offset, (SeekOrigin)Origin); }
        public int Read(byte[] Buffer, int Count) { return FStream.Read(Buffer, 0, Count); }
        public int Read(byte[] Buffer, int Offset, int Count) { return FStream.Read(Buffer, Offset, Count); }
        byte[] ReadN(int N) { byte[] B = new byte[N]; if (FStream.Read(B, 0, N) != N) throw new EndOfStreamException("Stream read error"); return B; }
        public int Read(out int Value, int Count) { Value = BitConverter.ToInt32(ReadN(4), 0); return 4; }
        public int Read(out short Value, int Count) { Value = BitConverter.ToInt16(ReadN(2), 0); return 2; }
        public int Read(out long Value, int Count) { Value = BitConverter.ToInt64(ReadN(8), 0); return 8; }
        public int Read(out double Value, int Count) { Value = BitConverter.ToDouble(ReadN(8), 0); return 8; }
        public int Read(out bool Value, int Count) { Value = ReadN(1)[0] != 0; return 1; }
        public int Read(out byte Value, int Count) { Value = ReadN(1)[0]; return 1; }
        public void ReadBuffer(byte[] Buffer, int Count) { ReadN(0); if (FStream.Read(Buffer, 0, Count) != Count) throw new EndOfStreamException("Stream read error"); }
        public int Write(byte[] Buffer, int Count) { FStream.Write(Buffer, 0, Count); return Count; }
        public int Write(byte[] Buffer, int Offset, int Count) { FStream.Write(Buffer, Offset, Count); return Count; }
        /// <summary>Count bytes of the value's memory (2 for a Word passed as an integer).</summary>
        public int Write(int Value, int Count) { return Write(BitConverter.GetBytes(Value), Count > 0 && Count < 4 ? Count : 4); }
        public int Write(short Value, int Count) { return Write(BitConverter.GetBytes(Value), 2); }
        public int Write(long Value, int Count) { return Write(BitConverter.GetBytes(Value), 8); }
        public int Write(double Value, int Count) { return Write(BitConverter.GetBytes(Value), 8); }
        public int Write(bool Value, int Count) { return Write(new byte[] { (byte)(Value ? 1 : 0) }, 1); }
        public int Write(byte Value, int Count) { return Write(new byte[] { Value }, 1); }
        public void WriteBuffer(byte[] Buffer, int Count) { FStream.Write(Buffer, 0, Count); }
        public long CopyFrom(TStream Source, long Count)
        {
            if (Count == 0) { Source.Position = 0; Count = Source.Size; }
            // When Count is positive and the source holds fewer bytes, only the bytes read are
            // copied and their number is returned without an error. Delphi's CopyFrom raises
            // EReadError in that case.
            byte[] B = new byte[Count];
            int N = Source.FStream.Read(B, 0, (int)Count);
            FStream.Write(B, 0, N);
            return N;
        }
        public override void Dispose() { FStream?.Dispose(); }
        public static implicit operator Stream(TStream S) { return S?.FStream; }

        // Components written with WriteComponent: their property values, by stream position.
        readonly Dictionary<long, List<KeyValuePair<System.Reflection.MemberInfo, object>>> FComponents = new Dictionary<long, List<KeyValuePair<System.Reflection.MemberInfo, object>>>();
        static readonly string[] FNotStreamed = { "Name", "Parent", "Owner", "Site", "Container", "WinControl", "Handle", "Form", "ComponentIndex" };
        static IEnumerable<System.Reflection.MemberInfo> Streamed(Type T)
        {
            foreach (var P in T.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                if (P.CanRead && P.GetIndexParameters().Length == 0 && Array.IndexOf(FNotStreamed, P.Name) < 0 && (P.CanWrite || typeof(TPersistent).IsAssignableFrom(P.PropertyType))) yield return P;
            foreach (var F in T.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                if (Array.IndexOf(FNotStreamed, F.Name) < 0) yield return F;
        }
        /// <summary>Writes the component's published state (its public properties and fields) at the current position.</summary>
        public void WriteComponent(Component Instance)
        {
            // Only a 4-byte count goes into the stream. The values, as the references GetValue
            // returns, stay in this TStream object keyed by position, so ReadComponent works only
            // on this same object at the same position. Delphi writes the component's full binary
            // form into the stream.
            var L = new List<KeyValuePair<System.Reflection.MemberInfo, object>>();
            foreach (var M in Streamed(Instance.GetType()))
                try { L.Add(new KeyValuePair<System.Reflection.MemberInfo, object>(M, M is System.Reflection.PropertyInfo ? ((System.Reflection.PropertyInfo)M).GetValue(Instance, null) : ((System.Reflection.FieldInfo)M).GetValue(Instance))); }
                catch (Exception) { }
            FComponents[FStream.Position] = L;
            Write(L.Count, 4);
        }
        /// <summary>Reads a component written at the current position into Instance (same-named properties).</summary>
        public Component ReadComponent(Component Instance)
        {
            // A null Instance throws here, unlike Delphi's ReadComponent, which creates the
            // component from the stream. A member that fails to read or set is skipped silently.
            List<KeyValuePair<System.Reflection.MemberInfo, object>> L;
            if (!FComponents.TryGetValue(FStream.Position, out L)) throw new EndOfStreamException("No component at this position");
            int N; Read(out N, 4);
            foreach (var KV in L)
                try
                {
                    var P = Instance.GetType().GetProperty(KV.Key.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                    var F = P == null ? Instance.GetType().GetField(KV.Key.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance) : null;
                    object Cur = P != null && P.CanRead ? P.GetValue(Instance, null) : F?.GetValue(Instance);
                    if (Cur is TPersistent && KV.Value is TPersistent && !ReferenceEquals(Cur, KV.Value)) ((TPersistent)Cur).Assign((TPersistent)KV.Value);
                    else if (P != null && P.CanWrite) P.SetValue(Instance, KV.Value, null);
                    else if (F != null && !F.IsInitOnly) F.SetValue(Instance, KV.Value);
                }
                catch (Exception) { }
            return Instance;
        }
    }

    public partial class TMemoryStream : TStream
    {
        public TMemoryStream() : base(new MemoryStream()) { }
        public byte[] Memory { get { return ((MemoryStream)FStream).ToArray(); } }
        public void Clear() { FStream.SetLength(0); }
        public void LoadFromFile(string FileName) { Clear(); byte[] B = File.ReadAllBytes(FileName); FStream.Write(B, 0, B.Length); FStream.Position = 0; }
        public void SaveToFile(string FileName) { File.WriteAllBytes(FileName, ((MemoryStream)FStream).ToArray()); }
        public void LoadFromStream(TStream S) { Clear(); S.Position = 0; CopyFrom(S, S.Size); FStream.Position = 0; }
        public void SaveToStream(TStream S) { byte[] B = ((MemoryStream)FStream).ToArray(); S.FStream.Write(B, 0, B.Length); }
    }

    public partial class TFileStream : TStream
    {
        public const ushort fmCreate = 0xFFFF, fmOpenRead = 0, fmOpenWrite = 1, fmOpenReadWrite = 2, fmShareDenyWrite = 0x20, fmShareDenyNone = 0x40, fmShareExclusive = 0x10;
        public TFileStream(string FileName, int Mode)
        {
            FileMode M; FileAccess A;
            if ((Mode & 0xFFFF) == fmCreate) { M = FileMode.Create; A = FileAccess.ReadWrite; }
            else
            {
                M = FileMode.Open;
                int Acc = Mode & 3;
                A = Acc == fmOpenWrite ? FileAccess.Write : Acc == fmOpenReadWrite ? FileAccess.ReadWrite : FileAccess.Read;
            }
            // With no share flag, the file is opened with FileShare.Read, and fmShareDenyRead also
            // gives FileShare.Read. Delphi's Win32 FileOpen grants no sharing for the first case
            // and write sharing for the second.
            FileShare S = (Mode & 0xF0) == fmShareDenyNone ? FileShare.ReadWrite : (Mode & 0xF0) == fmShareDenyWrite ? FileShare.Read : (Mode & 0xF0) == fmShareExclusive ? FileShare.None : FileShare.Read;
            FStream = new FileStream(FileName, M, A, S);
        }
    }

    public partial class TStringStream : TStream
    {
        public TStringStream(string AString) : base(new MemoryStream()) { WriteString(AString); FStream.Position = 0; }
        public TStringStream() : this("") { }
        public string DataString { get { return Encoding.Default.GetString(((MemoryStream)FStream).ToArray()); } }
        public void WriteString(string S) { byte[] B = Encoding.Default.GetBytes(S ?? ""); FStream.Write(B, 0, B.Length); }
        public string ReadString(int Count) { byte[] B = new byte[Count]; int N = FStream.Read(B, 0, Count); return Encoding.Default.GetString(B, 0, N); }
    }

    public partial class TCollectionItem : TPersistent
    {
        internal TCollection FCollection;
        public TCollectionItem(TCollection Collection) { if (Collection != null) Collection.InsertItem(this); }
        public TCollection Collection { get { return FCollection; } set { if (FCollection != value) { FCollection?.RemoveItem(this); value?.InsertItem(this); } } }
        public int Index { get { return FCollection == null ? -1 : FCollection.FItems.IndexOf(this); } }
        public int ID;
        protected internal override TPersistent GetOwner() { return FCollection; }
        public override void Dispose() { FCollection?.RemoveItem(this); }
    }

    public partial class TCollection : TPersistent, IEnumerable
    {
        internal readonly List<TCollectionItem> FItems = new List<TCollectionItem>();
        readonly Type FItemClass;
        int FNextID;
        public TCollection(Type ItemClass) { FItemClass = ItemClass; }
        public int Count { get { return FItems.Count; } }
        public TCollectionItem get_Items(int Index) { return FItems[Index]; }
        public TCollectionItem Add() { return (TCollectionItem)Activator.CreateInstance(FItemClass, this); }
        public void Delete(int Index) { FItems[Index].Dispose(); }
        public void Clear() { while (FItems.Count > 0) FItems[FItems.Count - 1].Dispose(); }
        /// <summary>
        /// BeginUpdate and EndUpdate are empty here. Delphi's TCollection counts nested calls, and
        /// its outermost EndUpdate calls Changed so that Update runs.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        internal void InsertItem(TCollectionItem Item) { FItems.Add(Item); Item.FCollection = this; Item.ID = FNextID++; }
        internal void RemoveItem(TCollectionItem Item) { FItems.Remove(Item); Item.FCollection = null; }
        public override void Dispose() { Clear(); }
        public IEnumerator GetEnumerator() { return FItems.GetEnumerator(); }
    }

    /// <summary>A worker thread: override Execute; Synchronize runs a method on the main (UI) thread.</summary>
    public abstract partial class TThread : IDisposable
    {
        [System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
        public class __n91075248e8f09c5a3bfe1d5a : TClass
        {
            public static readonly __n91075248e8f09c5a3bfe1d5a Instance = new __n91075248e8f09c5a3bfe1d5a();
            public __n91075248e8f09c5a3bfe1d5a() { FInstanceTypeHandle = typeof(TThread).TypeHandle; }
        }

        readonly System.Threading.Thread FThread;
        volatile bool FTerminated, FFinished, FStarted;
        public bool FreeOnTerminate;
        public TNotifyEvent OnTerminate;
        public int ReturnValue;
        public Exception FatalException;
        internal static System.Threading.SynchronizationContext MainContext;

        protected TThread(bool CreateSuspended)
        {
            if (MainContext == null) MainContext = System.Threading.SynchronizationContext.Current;
            FThread = new System.Threading.Thread(Run) { IsBackground = true };
            if (!CreateSuspended) Start();
        }
        void Run()
        {
            try { Execute(); }
            catch (Exception E) { FatalException = E; }
            FFinished = true;
            if (OnTerminate != null) Synchronize(new TThreadMethod(() => OnTerminate(this)));
            if (FreeOnTerminate) Dispose();
        }
        protected abstract void Execute();
        public void Start() { if (!FStarted) { FStarted = true; FThread.Start(); } }
        public void Resume() { Start(); }
        public void Terminate() { FTerminated = true; }
        public bool Terminated { get { return FTerminated; } }
        public bool Finished { get { return FFinished; } }
        public int ThreadID { get { return FThread.ManagedThreadId; } }
        /// <summary>The thread itself.</summary>
        public System.Threading.Thread Handle { get { return FThread; } }
        public System.Threading.ThreadPriority Priority { get { return FThread.Priority; } set { FThread.Priority = value; } }
        public int WaitFor() { if (FStarted) FThread.Join(); return ReturnValue; }
        /// <summary>Runs AMethod on the main thread and waits for it.</summary>
        public void Synchronize(TThreadMethod AMethod)
        {
            // MainContext is captured by whichever thread constructs the first TThread. When it is
            // null, or when the caller already runs on it, AMethod runs on the calling thread,
            // whereas Delphi's Synchronize always runs the method on the main thread.
            if (MainContext != null && System.Threading.SynchronizationContext.Current != MainContext)
            {
                Exception Err = null;
                MainContext.Send(_ => { try { AMethod(); } catch (Exception E) { Err = E; } }, null);
                if (Err != null) throw Err;
            }
            else AMethod();
        }
        public virtual void Dispose()
        {
            if (FStarted && !FFinished && System.Threading.Thread.CurrentThread != FThread) { Terminate(); FThread.Join(); }
        }
        public void Free() { Dispose(); }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Classes
    {
        static readonly Dictionary<string, Type> FClasses = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// A later class with the same name silently replaces the earlier one here. Delphi's
        /// RegisterClass raises EFilerError when a different class with that name is already
        /// registered.
        /// </summary>
        public static void RegisterClasses(params Type[] AClasses) { foreach (Type T in AClasses) FClasses[T.Name] = T; }
        public static Type GetClass(string AClassName) { Type T; return FClasses.TryGetValue(AClassName, out T) ? T : null; }
        public static Type FindClass(string AClassName)
        {
            Type T = GetClass(AClassName);
            // A plain Exception is thrown here, where Delphi raises EClassNotFound.
            if (T == null) throw new Exception("Class " + AClassName + " not found");
            return T;
        }
    }
}
