// Stand-in for Delphi for .NET's System unit (Borland.Delphi.System / Borland.Delphi.Units.System):
// class references (TClass), TObject's methods for any .NET object (TObjectHelper), text files,
// resource-string lookups (which return the key they are given), string helpers and unit finalization.
using global::System;
using global::System.Collections.Generic;
using global::System.IO;
using global::System.Reflection;
using global::System.Text;

namespace Borland.Delphi
{
    /// <summary>A Delphi class reference ("class of TObject"). Each class's nested metaclass derives
    /// from it and sets FInstanceTypeHandle (and FClassParent) in its constructor.</summary>
    public partial class TClass
    {
        protected internal RuntimeTypeHandle FInstanceTypeHandle;
        protected internal TClass FClassParent;

        public TClass() { }
        public TClass(Type AType) { FInstanceTypeHandle = AType.TypeHandle; }

        public Type InstanceType() { return Type.GetTypeFromHandle(FInstanceTypeHandle); }

        /// <summary>Delphi's virtual constructor Create(AOwner) called through the class reference.</summary>
        public virtual object Create(global::System.ComponentModel.Component AOwner) { return Activator.CreateInstance(InstanceType(), AOwner); }
        /// <summary>A form's CreateNew(AOwner, Dummy) called through the class reference.</summary>
        public virtual object CreateNew(global::System.ComponentModel.Component AOwner, int Dummy = 0, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e = Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)
        {
            return Activator.CreateInstance(InstanceType(), AOwner, Dummy, e);
        }

        static readonly Dictionary<Type, TClass> FCache = new Dictionary<Type, TClass>();

        /// <summary>The class reference of a .NET type: its nested metaclass's static instance when it has one.</summary>
        public static TClass Of(Type AType)
        {
            if (AType == null) return null;
            lock (FCache)
            {
                TClass R;
                if (FCache.TryGetValue(AType, out R)) return R;
                foreach (Type N in AType.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                    if (typeof(TClass).IsAssignableFrom(N) && !N.IsAbstract)
                    {
                        FieldInfo F = N.GetField("Instance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly);
                        if (F != null)
                        {
                            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(N.TypeHandle);
                            R = F.GetValue(null) as TClass;
                            if (R != null && R.InstanceType() == AType) break;
                            R = null;
                        }
                    }
                if (R == null) R = new TClass(AType);
                FCache[AType] = R;
                return R;
            }
        }

        public override bool Equals(object obj)
        {
            TClass C = obj as TClass;
            return C != null && C.FInstanceTypeHandle.Equals(FInstanceTypeHandle);
        }
        public override int GetHashCode() { return FInstanceTypeHandle.GetHashCode(); }
        public static bool operator ==(TClass A, TClass B) { return ReferenceEquals(A, null) ? ReferenceEquals(B, null) : A.Equals(B); }
        public static bool operator !=(TClass A, TClass B) { return !(A == B); }
    }

    /// <summary>TObject's methods for any object; a TClass argument stands for its class.</summary>
    public static partial class TObjectHelper
    {
        static Type TypeOf(object Self)
        {
            TClass C = Self as TClass;
            if (C != null) return C.InstanceType();
            Type T = Self as Type;
            return T ?? Self?.GetType();
        }

        /// <summary>Frees the object: disposes it when it can be disposed.</summary>
        public static void Free(object Self)
        {
            IDisposable D = Self as IDisposable;
            if (D != null) D.Dispose();
        }
        public static string ClassName(object Self) { Type T = TypeOf(Self); return T == null ? "" : T.Name; }
        public static bool ClassNameIs(object Self, string Name) { return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase); }
        public static TClass ClassType(object Self) { return TClass.Of(TypeOf(Self)); }
        public static TClass ClassParent(object Self)
        {
            TClass C = Self as TClass;
            if (C != null && !ReferenceEquals(C.FClassParent, null)) return C.FClassParent;
            Type T = TypeOf(Self);
            return T == null || T.BaseType == null ? null : TClass.Of(T.BaseType);
        }
        public static Type ClassInfo(object Self) { return TypeOf(Self); }
        public static bool InheritsFrom(object Self, TClass AClass)
        {
            Type T = TypeOf(Self);
            return !ReferenceEquals(AClass, null) && T != null && AClass.InstanceType().IsAssignableFrom(T);
        }
        public static MemberInfo MethodAddress(object Self, string AName)
        {
            Type T = TypeOf(Self);
            return T?.GetMethod(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
        }
        public static string MethodName(object Self, MemberInfo ACode) { return ACode == null ? "" : ACode.Name; }
        public static object FieldAddress(object Self, string AName)
        {
            Type T = TypeOf(Self);
            return T?.GetField(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }
        /// <summary>Calls the object's message method ([MessageMethod(id)]) for the message's Msg id; false when it has none.</summary>
        public static bool Dispatch(object Self, ref object Message)
        {
            if (Self == null || Message == null) return false;
            object Id = null;
            FieldInfo FI = Message.GetType().GetField("Msg");
            if (FI != null) Id = FI.GetValue(Message);
            else { PropertyInfo PI = Message.GetType().GetProperty("Msg"); if (PI != null) Id = PI.GetValue(Message, null); }
            if (Id == null) return false;
            int Msg = Convert.ToInt32(Id);
            for (Type T = Self.GetType(); T != null; T = T.BaseType)
                foreach (MethodInfo M in T.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    MessageMethodAttribute A = (MessageMethodAttribute)Attribute.GetCustomAttribute(M, typeof(MessageMethodAttribute));
                    if (A != null && A.Msg == Msg && M.GetParameters().Length == 1)
                    {
                        object[] Args = { Message };
                        M.Invoke(Self, Args);
                        Message = Args[0];
                        return true;
                    }
                }
            return false;
        }
    }

    /// <summary>A Delphi AnsiString: bytes in the system's ANSI code page.</summary>
    public partial struct AnsiString
    {
        public byte[] Data;
    }

    /// <summary>A Delphi AnsiChar: one ANSI byte.</summary>
    public partial struct AnsiChar
    {
        public byte Value;
        public static explicit operator AnsiChar(byte B) { return new AnsiChar { Value = B }; }
        public static implicit operator byte(AnsiChar C) { return C.Value; }
    }

    /// <summary>A unit's finalization procedure.</summary>
    public delegate void _FinalizeHandler();

    /// <summary>A Win32 BOOL.</summary>
    public struct LongBool
    {
        public int Value;
        public LongBool(int AValue) { Value = AValue; }
        public static implicit operator bool(LongBool B) { return B.Value != 0; }
        public static implicit operator LongBool(bool B) { return new LongBool(B ? 1 : 0); }
        public static explicit operator LongBool(int I) { return new LongBool(I); }
        public static explicit operator LongBool(IntPtr I) { return new LongBool(I.ToInt64() != 0 ? 1 : 0); }
        public static bool operator ==(LongBool A, LongBool B) { return (A.Value != 0) == (B.Value != 0); }
        public static bool operator !=(LongBool A, LongBool B) { return !(A == B); }
        public static bool operator ==(LongBool A, int B) { return A.Value == B; }
        public static bool operator !=(LongBool A, int B) { return A.Value != B; }
        public static bool operator ==(int A, LongBool B) { return A == B.Value; }
        public static bool operator !=(int A, LongBool B) { return A != B.Value; }
        public override bool Equals(object obj) { return obj is LongBool && this == (LongBool)obj; }
        public override int GetHashCode() { return Value != 0 ? 1 : 0; }
    }

    /// <summary>A Delphi text file (TextFile): AssignFile, then Reset/Rewrite/Append, read or write lines, CloseFile.</summary>
    public partial class Text
    {
        internal string FName = "";
        internal StreamReader FReader;
        internal StreamWriter FWriter;

        public bool Eof() { return FReader == null || FReader.Peek() < 0; }
        /// <summary>True when only blanks remain; skips them.</summary>
        public bool SeekEof()
        {
            if (FReader == null) return true;
            while (FReader.Peek() >= 0 && char.IsWhiteSpace((char)FReader.Peek())) FReader.Read();
            return FReader.Peek() < 0;
        }
        public bool Eoln() { int C = FReader == null ? -1 : FReader.Peek(); return C < 0 || C == '\r' || C == '\n'; }
        /// <summary>Reads the rest of the current line, leaving the line end for ReadLn.</summary>
        public string ReadWideString()
        {
            StringBuilder SB = new StringBuilder();
            while (!Eoln()) SB.Append((char)FReader.Read());
            return SB.ToString();
        }
        public string ReadString() { return ReadWideString(); }
        /// <summary>Skips to the start of the next line.</summary>
        public Text ReadLn()
        {
            if (FReader == null) return this;
            while (!Eoln()) FReader.Read();
            if (FReader.Peek() == '\r') FReader.Read();
            if (FReader.Peek() == '\n') FReader.Read();
            return this;
        }
        public Text WriteWideString(string S, int Width)
        {
            if (FWriter == null) throw new IOException("File not open for output");
            FWriter.Write((S ?? "").PadLeft(Width));
            return this;
        }
        public Text WriteString(string S, int Width) { return WriteWideString(S, Width); }
        public Text WriteLn() { if (FWriter == null) throw new IOException("File not open for output"); FWriter.Write("\r\n"); return this; }
        public void Flush() { FWriter?.Flush(); }
        internal void CloseIt()
        {
            FReader?.Dispose(); FReader = null;
            FWriter?.Dispose(); FWriter = null;
        }
    }
}

namespace Borland.Delphi.Units
{
    using Borland.Delphi;

    /// <summary>Delphi's System unit.</summary>
    public sealed partial class System
    {
        /// <summary>The exception being handled (Delphi's ExceptObject).</summary>
        public static object ExceptObject;
        internal static int FIOResult;

        static readonly List<_FinalizeHandler> FFinalizers = new List<_FinalizeHandler>();

        static System()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) => RunFinalizers();
        }

        /// <summary>Registers a unit's finalization; the handlers run at process exit, last registered first.</summary>
        public static void __na72c6c8fc57917a5275fac75(_FinalizeHandler Handler)
        {
            lock (FFinalizers) FFinalizers.Add(Handler);
        }
        internal static void RunFinalizers()
        {
            _FinalizeHandler[] L;
            lock (FFinalizers) { L = FFinalizers.ToArray(); FFinalizers.Clear(); }
            for (int i = L.Length - 1; i >= 0; i--)
                try { L[i](); } catch (Exception) { }
        }

        /// <summary>Resource-string lookup: returns the key it is given ("Unit:NAME"). There is no text table.</summary>
        public static string LoadResString(Type AUnit, string AKey) { return AKey; }
        /// <summary>Multi-language string lookup: returns the key it is given.</summary>
        public static string GetMultiLangStr(string AKey) { return AKey; }
        /// <summary>Localises a constant string: returns the string it is given.</summary>
        public static string StringToLocalStr(string S, Type AUnit) { return S; }

        /// <summary>Ordinal string compare (&lt;0, 0, &gt;0); null is the empty string.</summary>
        public static int CompareStr(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }

        /// <summary>Copy(S, Index, Count): 1-based, clamped to the string.</summary>
        public static string Copy(string S, int Index, int Count)
        {
            if (S == null) return "";
            if (Index < 1) Index = 1;
            if (Index > S.Length || Count <= 0) return "";
            if (Count > S.Length - Index + 1) Count = S.Length - Index + 1;
            return S.Substring(Index - 1, Count);
        }
        /// <summary>1-based position of Substr in S, 0 when absent.</summary>
        public static int Pos(string Substr, string S)
        {
            if (string.IsNullOrEmpty(Substr) || S == null) return 0;
            return S.IndexOf(Substr, StringComparison.Ordinal) + 1;
        }
        public static void Delete(ref string S, int Index, int Count)
        {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0) return;
            if (Count > S.Length - Index + 1) Count = S.Length - Index + 1;
            S = S.Remove(Index - 1, Count);
        }
        public static double Int(double X) { return Math.Truncate(X); }
        public static long Trunc(double X) { return (long)Math.Truncate(X); }
        public static int Length(string S) { return S == null ? 0 : S.Length; }
        public static double Sqrt(double X) { return Math.Sqrt(X); }
        public static double Cos(double X) { return Math.Cos(X); }
        public static double Sin(double X) { return Math.Sin(X); }
        /// <summary>The last exception a handler stored.</summary>
        public static object LastException;
        public static string __n52585a4b315c98648166f32b(char C) { return C.ToString(); }
        /// <summary>A string as AnsiString bytes.</summary>
        public static byte[] __nb13b4484d67b9c3774c37499(string S) { return string.IsNullOrEmpty(S) ? null : Encoding.Default.GetBytes(S); }
        /// <summary>An AnsiChar as a one-byte AnsiString.</summary>
        public static byte[] __naeb8773078c30654730cc638(AnsiChar C) { return new byte[] { C.Value }; }
        /// <summary>Two AnsiStrings joined.</summary>
        public static byte[] __n041c275bdd7289061f5278dd(byte[] S1, byte[] S2)
        {
            if (S1 == null || S1.Length == 0) return S2;
            if (S2 == null || S2.Length == 0) return S1;
            byte[] R = new byte[S1.Length + S2.Length];
            Buffer.BlockCopy(S1, 0, R, 0, S1.Length); Buffer.BlockCopy(S2, 0, R, S1.Length, S2.Length);
            return R;
        }
        /// <summary>An AnsiString as a string.</summary>
        public static string __n295aa26e710f203661a48328(byte[] S) { return S == null ? "" : Encoding.Default.GetString(S); }
        /// <summary>A set value built from its bits (the set's layout arguments change nothing here).</summary>
        public static ulong __n6ffda8d2dab056e496fa4ef9(ulong Bits, int Size, int Low, int A, int B) { return Bits; }
        /// <summary>An object seen through its class helper: the object itself.</summary>
        public static object __n9fc26ddb90bb0e00129ae1f8(object Obj, Type HelperType) { return Obj; }
        /// <summary>The class reference of an object's class.</summary>
        public static TClass ClassOf(object Obj) { return Obj == null ? null : TClass.Of(Obj.GetType()); }
        /// <summary>The class reference of the object a method runs on.</summary>
        public static TClass GetMethodOwner(object Self) { return Self as TClass ?? ClassOf(Self); }
        public enum TFormatFloatType { ffGeneral, ffExponent, ffFixed, ffNumber, ffCurrency }
        public static string FloatToStrF(double Value, TFormatFloatType Format, int Precision)
        {
            return Borland.Vcl.Units.SysUtils.FloatToStrF(Value, (Borland.Vcl.TFloatFormat)(int)Format, Precision, 0);
        }
        /// <summary>A null-terminated character buffer as a string.</summary>
        public static string __n1f1a044892f1dac4d398e4e0(char[] Buf)
        {
            if (Buf == null) return "";
            int N = Array.IndexOf(Buf, '\0');
            return new string(Buf, 0, N < 0 ? Buf.Length : N);
        }
        /// <summary>The class reference of a type handle.</summary>
        public static TClass __nd4cd7ea24a2e75b168225417(RuntimeTypeHandle H) { return TClass.Of(Type.GetTypeFromHandle(H)); }

        /// <summary>The command line ParamStr reads: the process's own unless set (index 0 is the program).</summary>
        public static string[] CommandLine;
        public static int ParamCount() { return (CommandLine ?? Environment.GetCommandLineArgs()).Length - 1; }
        public static string ParamStr(int Index)
        {
            string[] A = CommandLine ?? Environment.GetCommandLineArgs();
            if (Index == 0) return global::System.Reflection.Assembly.GetEntryAssembly()?.Location ?? A[0];
            return Index < A.Length ? A[Index] : "";
        }
        static readonly global::System.Threading.Thread FMainThread = global::System.Threading.Thread.CurrentThread;
        /// <summary>The program's main thread (the one that first used this unit).</summary>
        public static global::System.Threading.Thread MainThread() { return FMainThread; }
        public static int GetLastError() { return global::System.Runtime.InteropServices.Marshal.GetLastWin32Error(); }
        public static void MkDir(string S) { Directory.CreateDirectory(S); }
        public static void RmDir(string S) { Directory.Delete(S); }

        public static void Assert(bool Condition, string Msg = "Assertion failure")
        {
            if (!Condition) throw new Exception(Msg);
        }
        public static void _Assert(string Msg, string FileName, int Line)
        {
            throw new Exception(string.Format("{0} ({1}, line {2})", Msg, FileName, Line));
        }

        // ---- text files ----
        public static void AssignFile(ref Text F, string FileName)
        {
            if (F == null) F = new Text();
            F.CloseIt();
            F.FName = FileName;
        }
        public static void Reset(Text F)
        {
            F.CloseIt();
            F.FReader = new StreamReader(F.FName, Encoding.Default, true);
        }
        public static void Rewrite(Text F)
        {
            F.CloseIt();
            F.FWriter = new StreamWriter(new FileStream(F.FName, FileMode.Create, FileAccess.Write, FileShare.Read), Encoding.Default);
        }
        public static void Append(Text F)
        {
            F.CloseIt();
            F.FWriter = new StreamWriter(new FileStream(F.FName, FileMode.Append, FileAccess.Write, FileShare.Read), Encoding.Default);
        }
        public static void CloseFile(Text F) { if (F != null) F.CloseIt(); }
        public static void Close(Text F) { CloseFile(F); }
        /// <summary>I/O checking is on: errors raise at once, so there is nothing left to check.</summary>
        public static void CheckIOResult() { }
        public static int IOResult() { int R = FIOResult; FIOResult = 0; return R; }
    }
}
