/*
 * Concrete maps built on the two ordered base maps. Each wraps its value in a small record (TIdRec
 * or TStrRec) that the base creates on demand, and typed get_ and set_ methods unwrap it. Getters
 * call GetData without creating, so reading a missing key adds nothing and yields the map's
 * default. Setters create the record first and then overwrite its Value. None overrides FreeData,
 * so Remove and Clear drop the records without releasing the stored values.
 */
namespace GeneralClasses
{
    /// <summary>One entry of the int-keyed value maps.</summary>
    internal class TIdRec
    {
        public int Id;
        public object Value;
    }

    /// <summary>One entry of the string-keyed value maps.</summary>
    internal class TStrRec
    {
        public string Str;
        public object Value;
    }

    /// <summary>int to object.</summary>
    public class TMapIdToPtrs : TMapIndToData
    {
        protected internal override int GetInd(object Data) { return ((TIdRec)Data).Id; }
        protected internal override object CreateDataForInd(int Ind) { return new TIdRec { Id = Ind }; }

        public object get_Ptrs(int Id)
        {
            TIdRec R = (TIdRec)GetData(Id, false);
            return R == null ? null : R.Value;
        }

        public void set_Ptrs(int Id, object Value)
        {
            ((TIdRec)GetData(Id, true)).Value = Value;
        }
    }

    /// <summary>int to int; a missing key gives -1.</summary>
    public class TMapIdToInd : TMapIndToData
    {
        protected internal override int GetInd(object Data) { return ((TIdRec)Data).Id; }
        /// <summary>
        /// set_Inds overwrites the -1 start value at once. The -1 also keeps the unboxing in
        /// get_Inds valid for a record made through the public base GetData.
        /// </summary>
        protected internal override object CreateDataForInd(int Ind) { return new TIdRec { Id = Ind, Value = -1 }; }

        public int get_Inds(int Id)
        {
            TIdRec R = (TIdRec)GetData(Id, false);
            // Value holds a boxed int, so the cast unboxes it. A missing key gives -1; for
            // example, get_Inds(5) before any set_Inds(5, …) returns -1.
            return R == null ? -1 : (int)R.Value;
        }

        public void set_Inds(int Id, int Value)
        {
            ((TIdRec)GetData(Id, true)).Value = Value;
        }
    }

    /// <summary>int to a row of values (object[]); ItVars gives the row.</summary>
    public class TMapIdToVars : TMapIndToData
    {
        protected internal override int GetInd(object Data) { return ((TIdRec)Data).Id; }
        protected internal override object CreateDataForInd(int Ind) { return new TIdRec { Id = Ind }; }

        /// <summary>Stores Value under Id: a row (object[]) as it is, a single value as the row {Id, Value}.</summary>
        public void Add(int Id, object Value)
        {
            ((TIdRec)GetData(Id, true)).Value = Value;
        }

        public object[] ItVars(THashTableIter It)
        {
            TIdRec R = (TIdRec)ItData(It);
            object[] Row = R.Value as object[];
            // A non-array value is wrapped anew on each call, so after Add(7, 3.5) this returns a
            // fresh {7, 3.5}. After Add(7, row) it returns that same row array, so changes to it
            // change the stored row.
            return Row ?? new object[] { R.Id, R.Value };
        }

        public object[] get_Vars(int Id)
        {
            TIdRec R = (TIdRec)GetData(Id, false);
            if (R == null) return null;
            // Same rule as ItVars, but a missing Id gives null rather than a row.
            return (R.Value as object[]) ?? new object[] { R.Id, R.Value };
        }
    }

    /// <summary>string to int; a missing key gives -1.</summary>
    public class TMapStrToInd : TMapStrToData
    {
        protected internal override string GetStr(object Data) { return ((TStrRec)Data).Str; }
        protected internal override object CreateDataForStr(string Str) { return new TStrRec { Str = Str, Value = -1 }; }

        public int get_Inds(string Str)
        {
            TStrRec R = (TStrRec)GetData(Str, false);
            // Keys compare case-insensitively through the base map, so "Tx" and "TX" read the same
            // entry.
            return R == null ? -1 : (int)R.Value;
        }

        public void set_Inds(string Str, int Value)
        {
            ((TStrRec)GetData(Str, true)).Value = Value;
        }
    }

    /// <summary>string to object.</summary>
    public class TMapStrToPtr : TMapStrToData
    {
        protected internal override string GetStr(object Data) { return ((TStrRec)Data).Str; }
        protected internal override object CreateDataForStr(string Str) { return new TStrRec { Str = Str }; }

        public object get_Ptrs(string Str)
        {
            TStrRec R = (TStrRec)GetData(Str, false);
            return R == null ? null : R.Value;
        }

        public void set_Ptrs(string Str, object Value)
        {
            ((TStrRec)GetData(Str, true)).Value = Value;
        }
    }

    /// <summary>string to string; a missing key gives "".</summary>
    public class TMapStrToStr : TMapStrToData
    {
        protected internal override string GetStr(object Data) { return ((TStrRec)Data).Str; }
        protected internal override object CreateDataForStr(string Str) { return new TStrRec { Str = Str, Value = "" }; }

        public string get_Strs(string Str)
        {
            TStrRec R = (TStrRec)GetData(Str, false);
            // A missing key gives "", but a key set to null gives null back.
            return R == null ? "" : (string)R.Value;
        }

        public void set_Strs(string Str, string Value)
        {
            ((TStrRec)GetData(Str, true)).Value = Value;
        }
    }
}
