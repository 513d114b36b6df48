using System.Collections.Generic;

namespace RefConverter
{
    /// <summary>
    /// Gives each object a lasting int id (RefToId) and the object back for the id (IdToRef), so
    /// objects can be keyed in the int maps and named in files. One instance serves the program.
    /// </summary>
    public partial class TRefConverter
    {
        /// <summary>The class reference of TRefConverter.</summary>
        public class __naa0054a2a7d66eb8b70051aa : Borland.Delphi.TClass
        {
            public static readonly __naa0054a2a7d66eb8b70051aa Instance = new __naa0054a2a7d66eb8b70051aa();

            public __naa0054a2a7d66eb8b70051aa()
            {
                this.FInstanceTypeHandle = typeof(TRefConverter).TypeHandle;
            }
        }

        private static TRefConverter FInstance;
        private static readonly object FLock = new object();
        private readonly Dictionary<object, int> FIds = new Dictionary<object, int>(new RefEq());
        private readonly Dictionary<int, object> FRefs = new Dictionary<int, object>();
        private int FLastId = 0;

        private sealed class RefEq : IEqualityComparer<object>
        {
            public new bool Equals(object A, object B) { return ReferenceEquals(A, B); }
            public int GetHashCode(object O) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(O); }
        }

        public static TRefConverter GetInstance(__naa0054a2a7d66eb8b70051aa Self = null)
        {
            lock (FLock)
            {
                if (FInstance == null) FInstance = new TRefConverter();
                return FInstance;
            }
        }

        /// <summary>The object's id (0 for null); a new object gets the next id.</summary>
        public int RefToId(object Ref)
        {
            if (Ref == null) return 0;
            lock (FLock)
            {
                int Id;
                if (FIds.TryGetValue(Ref, out Id)) return Id;
                Id = ++FLastId;
                FIds[Ref] = Id;
                FRefs[Id] = Ref;
                return Id;
            }
        }

        /// <summary>The object of an id; null when unknown.</summary>
        public object IdToRef(int Id)
        {
            lock (FLock)
            {
                object Ref;
                return FRefs.TryGetValue(Id, out Ref) ? Ref : null;
            }
        }

        public object IdToRef(object Id)
        {
            return IdToRef(System.Convert.ToInt32(Id));
        }

        /// <summary>Forgets the object (when it is freed).</summary>
        public void RemoveRef(object Ref)
        {
            lock (FLock)
            {
                int Id;
                if (Ref != null && FIds.TryGetValue(Ref, out Id)) { FIds.Remove(Ref); FRefs.Remove(Id); }
            }
        }
    }
}
