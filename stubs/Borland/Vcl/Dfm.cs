// Stand-in for the VCL's form-resource streaming (Classes' TReader / InitInheritedComponent): reads a form's
// text .dfm view from the embedded resource "<ClassName>.dfm", creates each object by class name, puts it in the
// form's field of that name, sets the listed properties and binds events to the form's methods by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Borland.Vcl
{
    public static partial class TDfmLoader
    {
        const BindingFlags Inst = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase;
        static readonly Dictionary<string, Type> FTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Loads the .dfm of Root's class and of its base classes (base first, as inherited forms do).</summary>
        public static void Load(TComponent Root)
        {
            List<string> Texts = new List<string>();
            for (Type T = Root.GetType(); T != null && T != typeof(TCustomForm) && T != typeof(TFrame); T = T.BaseType)
            {
                string Text = FindResource(T);
                if (Text != null) Texts.Insert(0, Text);
            }
            foreach (string Text in Texts)
            {
                TParser P = new TParser(Text);
                P.ReadObject(Root, Root, true);
            }
        }

        static string FindResource(Type T)
        {
            string Name = T.Name + ".dfm";
            Assembly A = T.Assembly;
            string Res = A.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, Name, StringComparison.OrdinalIgnoreCase))
                ?? A.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + Name, StringComparison.OrdinalIgnoreCase));
            if (Res == null) return null;
            using (Stream S = A.GetManifestResourceStream(Res))
            using (StreamReader R = new StreamReader(S, Encoding.Default, true))
                return R.ReadToEnd();
        }

        /// <summary>A loaded class with this simple name that derives from TComponent.</summary>
        static Type FindType(string Name)
        {
            lock (FTypes)
            {
                Type R;
                if (FTypes.TryGetValue(Name, out R)) return R;
                foreach (Assembly A in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] Ts;
                    try { Ts = A.GetTypes(); } catch (ReflectionTypeLoadException E) { Ts = E.Types.Where(t => t != null).ToArray(); }
                    foreach (Type T in Ts)
                        if (string.Equals(T.Name, Name, StringComparison.OrdinalIgnoreCase) && typeof(TComponent).IsAssignableFrom(T) && !T.IsAbstract)
                        { R = T; if (T.Namespace == "Borland.Vcl") break; }
                    if (R != null && R.Namespace == "Borland.Vcl") break;
                }
                FTypes[Name] = R;
                return R;
            }
        }

        sealed class TParser
        {
            readonly string S; int P;
            readonly List<Func<bool>> FFixups = new List<Func<bool>>();
            public TParser(string AText) { S = AText; }

            void SkipBlanks()
            {
                while (P < S.Length)
                {
                    if (char.IsWhiteSpace(S[P])) P++;
                    else if (S[P] == '/' && P + 1 < S.Length && S[P + 1] == '/') { while (P < S.Length && S[P] != '\n') P++; }
                    else break;
                }
            }
            string Ident()
            {
                SkipBlanks();
                int St = P;
                while (P < S.Length && (char.IsLetterOrDigit(S[P]) || S[P] == '_' || S[P] == '.')) P++;
                return S.Substring(St, P - St);
            }
            bool Peek(char C) { SkipBlanks(); return P < S.Length && S[P] == C; }
            void Expect(char C) { SkipBlanks(); if (P < S.Length && S[P] == C) P++; }
            bool PeekWord(string W)
            {
                SkipBlanks();
                return string.Compare(S, P, W, 0, W.Length, StringComparison.OrdinalIgnoreCase) == 0 && (P + W.Length >= S.Length || !char.IsLetterOrDigit(S[P + W.Length]));
            }

            /// <summary>object|inherited|inline Name: TClass ... end. Root is the form; Obj is null for a child to create.</summary>
            public void ReadObject(TComponent Root, object Parent, bool IsRoot)
            {
                Ident(); // object / inherited / inline
                string Name = Ident();
                string ClassName = "";
                if (Peek(':')) { Expect(':'); ClassName = Ident(); }
                else { ClassName = Name; Name = ""; }
                // A child position such as [2] after the class name is skipped, so the object
                // keeps the place it gets when created; Delphi uses that number to order the
                // inherited or inline child among its siblings.
                if (Peek('[')) { while (P < S.Length && S[P] != ']') P++; P++; }
                object Obj = IsRoot ? Root : Child(Root, Parent, Name, ClassName);
                while (P < S.Length)
                {
                    if (PeekWord("end")) { Ident(); break; }
                    if (PeekWord("object") || PeekWord("inherited") || PeekWord("inline")) { ReadObject(Root, Obj ?? Parent, false); continue; }
                    string Prop = Ident();
                    if (Prop == "") { P++; continue; }
                    Expect('=');
                    object Value = ReadValue();
                    // Unknown properties and failed conversions are dropped silently here, because
                    // SetProp returns true for them and exceptions are caught; Delphi's reader
                    // raises EReadError, for example when a property does not exist.
                    if (Obj != null) try { if (!SetProp(Root, Obj, Prop, Value)) FFixups.Add(() => SetProp(Root, Obj, Prop, Value)); } catch (Exception) { }
                }
                // Each child's Loaded runs as soon as its end is read, before later siblings and
                // before the forward references are fixed up, and the root's Loaded is not called;
                // Delphi calls Loaded on every component it read, the root included, after the
                // whole form has been read.
                if (Obj is TComponent && !IsRoot) ((TComponent)Obj).Loaded_();
                // References to components declared further down (Menu = MainMenu1 ...) are set once all exist.
                if (IsRoot) foreach (Func<bool> F in FFixups) try { F(); } catch (Exception) { }
            }

            static object Child(TComponent Root, object Parent, string Name, string ClassName)
            {
                FieldInfo F = Root.GetType().GetField(Name, Inst);
                object Obj = F?.GetValue(Root);
                // An inherited object keeps the place its base form's view gave it.
                if (Obj is TMenuItem && ((TMenuItem)Obj).FParent != null || Obj is TControl && ((TControl)Obj).Parent != null) return Obj;
                if (Obj == null)
                {
                    Type T = FindType(ClassName);
                    if (T == null && F != null && typeof(TComponent).IsAssignableFrom(F.FieldType) && !F.FieldType.IsAbstract) T = F.FieldType;
                    // A class found neither by name nor through the field's type gives null, and
                    // the object's properties are then read but dropped; Delphi raises an error
                    // for a class that is not registered.
                    if (T == null) return null;
                    Obj = Activator.CreateInstance(T, new object[] { Root });
                    if (Name != "") ((TComponent)Obj).Name = Name;
                    if (F != null && F.FieldType.IsInstanceOfType(Obj)) F.SetValue(Root, Obj);
                }
                if (Obj is TControl && Parent is TWinControl) ((TControl)Obj).Parent = (TWinControl)Parent;
                else if (Obj is TMenuItem && Parent is TMenuItem) ((TMenuItem)Parent).Add((TMenuItem)Obj);
                else if (Obj is TMenuItem && Parent is TMenu) ((TMenu)Parent).Items.Add((TMenuItem)Obj);
                else if (Obj is TBasicAction && Parent is TCustomActionList) ((TBasicAction)Obj).ActionList = (TCustomActionList)Parent;
                else if (Obj is TComponent && Parent is TComponent && Parent != Root) ((TComponent)Obj).SetParentComponent_((TComponent)Parent);
                return Obj;
            }

            object ReadValue()
            {
                SkipBlanks();
                if (P >= S.Length) return null;
                char C = S[P];
                if (C == '\'' || C == '#')
                {
                    // 'a'#13'b' (no blanks between) is one string; parts on other lines are joined only by '+'.
                    StringBuilder SB = new StringBuilder();
                    while (P < S.Length)
                    {
                        if (S[P] == '\'')
                        {
                            P++;
                            while (P < S.Length) { if (S[P] == '\'') { if (P + 1 < S.Length && S[P + 1] == '\'') { SB.Append('\''); P += 2; continue; } P++; break; } SB.Append(S[P++]); }
                        }
                        else if (S[P] == '#') { P++; int St = P; while (P < S.Length && char.IsDigit(S[P])) P++; SB.Append((char)int.Parse(S.Substring(St, P - St))); }
                        else break;
                        if (P < S.Length && (S[P] == '\'' || S[P] == '#')) continue;
                        int Save = P; SkipBlanks();
                        if (P < S.Length && S[P] == '+') { P++; SkipBlanks(); continue; }
                        P = Save; break;
                    }
                    return SB.ToString();
                }
                if (C == '(')
                {
                    P++; List<object> L = new List<object>();
                    while (!Peek(')') && P < S.Length) L.Add(ReadValue());
                    Expect(')');
                    return L;
                }
                if (C == '[')
                {
                    P++; List<string> L = new List<string>();
                    while (!Peek(']') && P < S.Length) { string I = Ident(); if (I != "") L.Add(I); else P++; Expect(','); }
                    Expect(']');
                    return L.ToArray();
                }
                // Binary property data, which Delphi's text form writes as hex digits in braces (a
                // picture's Data, for example), is skipped and gives null, so such properties are
                // left unset.
                if (C == '{') { int E = S.IndexOf('}', P); P = E < 0 ? S.Length : E + 1; return null; }
                if (C == '<')
                {
                    // A collection: <item Prop = Value ... end item ... end>
                    P++;
                    TItems Items = new TItems();
                    while (P < S.Length && !Peek('>'))
                    {
                        if (!PeekWord("item")) { P++; continue; }
                        Ident();
                        if (Peek('[')) { while (P < S.Length && S[P] != ']') P++; P++; }
                        var Props = new List<KeyValuePair<string, object>>();
                        while (P < S.Length && !PeekWord("end"))
                        {
                            string Name = Ident();
                            if (Name == "") { P++; continue; }
                            Expect('=');
                            Props.Add(new KeyValuePair<string, object>(Name, ReadValue()));
                        }
                        Ident();
                        Items.Add(Props);
                    }
                    Expect('>');
                    return Items;
                }
                if (C == '-' || C == '+' || char.IsDigit(C))
                {
                    int St = P; P++;
                    while (P < S.Length && (char.IsLetterOrDigit(S[P]) || S[P] == '.')) P++;
                    string N = S.Substring(St, P - St);
                    int I; double D;
                    if (int.TryParse(N, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out I)) return I;
                    if (double.TryParse(N, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out D)) return D;
                    return N;
                }
                if (C == '$') { P++; int St = P; while (P < S.Length && Uri.IsHexDigit(S[P])) P++; return Convert.ToInt32(S.Substring(St, P - St), 16); }
                return new TIdent(Ident());
            }
        }

        sealed class TIdent { public readonly string Name; public TIdent(string N) { Name = N; } }
        sealed class TItems : List<List<KeyValuePair<string, object>>> { }

        /// <summary>Sets a property; false when it names a component that does not exist yet.</summary>
        static bool SetProp(TComponent Root, object Obj, string Path, object Value)
        {
            string[] Parts = Path.Split('.');
            for (int i = 0; i < Parts.Length - 1; i++)
            {
                if (i == Parts.Length - 2 && string.Equals(Parts[i + 1], "Strings", StringComparison.OrdinalIgnoreCase)) { Path = Parts[i]; Parts = new[] { Parts[i], "Strings" }; break; }
                Obj = GetMember(Obj, Parts[i]);
                if (Obj == null) return true;
            }
            string Name = Parts.Length == 2 && Parts[1] == "Strings" ? Parts[0] : Parts[Parts.Length - 1];
            if (Value is TItems)
            {
                // A collection property: Add() one item per entry, then set its properties.
                object Coll = GetMember(Obj, Name);
                MethodInfo Add = Coll?.GetType().GetMethod("Add", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (Add == null) return true;
                // Items are added to whatever the collection already holds; Delphi's reader clears
                // a collection before reading its items.
                foreach (var Props in (TItems)Value)
                {
                    object Item = Add.Invoke(Coll, null);
                    if (Item != null) foreach (var KV in Props) try { SetProp(Root, Item, KV.Key, KV.Value); } catch (Exception) { }
                }
                return true;
            }
            if (Parts.Length == 2 && Parts[1] == "Strings")
            {
                TStrings L = GetMember(Obj, Name) as TStrings;
                if (L == null || !(Value is List<object>)) return true;
                L.BeginUpdate();
                try { L.Clear(); foreach (object V in (List<object>)Value) L.Add(Convert.ToString(V)); }
                finally { L.EndUpdate(); }
                return true;
            }
            Type MT; Action<object> Set;
            PropertyInfo PI = Obj.GetType().GetProperty(Name, Inst);
            if (PI != null && PI.CanWrite && PI.GetIndexParameters().Length == 0) { MT = PI.PropertyType; Set = v => PI.SetValue(Obj, v, null); }
            else
            {
                FieldInfo FI = Obj.GetType().GetField(Name, Inst);
                if (FI == null || FI.IsInitOnly) return true;
                MT = FI.FieldType; Set = v => FI.SetValue(Obj, v);
            }
            object R = Convert_(Root, MT, Value);
            if (R == null && Value is TIdent && typeof(TComponent).IsAssignableFrom(MT)) return false;
            if (R != null || !MT.IsValueType) Set(R);
            return true;
        }

        static object GetMember(object Obj, string Name)
        {
            PropertyInfo PI = Obj.GetType().GetProperty(Name, Inst);
            if (PI != null && PI.CanRead && PI.GetIndexParameters().Length == 0) return PI.GetValue(Obj, null);
            FieldInfo FI = Obj.GetType().GetField(Name, Inst);
            return FI?.GetValue(Obj);
        }

        static object Convert_(TComponent Root, Type T, object V)
        {
            if (V == null) return null;
            TIdent Id = V as TIdent;
            if (typeof(Delegate).IsAssignableFrom(T))
            {
                if (Id == null) return null;
                MethodInfo M = Root.GetType().GetMethod(Id.Name, Inst);
                return M == null ? null : Delegate.CreateDelegate(T, Root, M, false);
            }
            if (Id != null)
            {
                if (string.Equals(Id.Name, "True", StringComparison.OrdinalIgnoreCase)) V = true;
                else if (string.Equals(Id.Name, "False", StringComparison.OrdinalIgnoreCase)) V = false;
                else if (T.IsEnum) { try { return Enum.Parse(T, Id.Name, true); } catch (Exception) { return null; } }
                else if (typeof(TComponent).IsAssignableFrom(T))
                {
                    FieldInfo F = Root.GetType().GetField(Id.Name, Inst);
                    return F?.GetValue(Root) ?? Root.FindComponent(Id.Name) ?? GlobalComponent(Root, Id.Name);
                }
                else return null;
            }
            if (V is string[] && T.IsEnum)
            {
                long Bits = 0;
                foreach (string N in (string[])V) try { Bits |= System.Convert.ToInt64(Enum.Parse(T, N, true)); } catch (Exception) { }
                return Enum.ToObject(T, Bits);
            }
            if (T.IsEnum && (V is int)) return Enum.ToObject(T, V);
            if (T == typeof(string)) return System.Convert.ToString(V, System.Globalization.CultureInfo.InvariantCulture);
            try { return System.Convert.ChangeType(V, T, System.Globalization.CultureInfo.InvariantCulture); } catch (Exception) { return null; }
        }
    }

    public partial class TComponent
    {
        internal void Loaded_() { Loaded(); }
    }
}
