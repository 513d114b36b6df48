/*
 * Keeps one instance of each series saver in a list and routes creation, reading and writing of a
 * series to the saver whose recorded class name matches. Lookups go through Find, a linear scan
 * that returns the first match or -1. When no saver matches, each dispatch method does nothing and
 * CreateSeries returns null. Global builds one shared list on first call.
 */
namespace uChartSeriesSaverList {
    using uChartSeriesSaver;
    using Borland.Delphi;
    using Borland.Vcl;
    public class TChartSeriesStreamSaverList : TObjectList {
        /// <summary>
        /// Passing true makes the list own the savers. Registration happens during construction, so
        /// a new list is ready to use at once.
        /// </summary>
        public TChartSeriesStreamSaverList(): base(true) {
            
            RegisterSavers();
        }
        
        public int Add(TChartSeriesStreamSaver aSeries) {
            int Result = default(int);
            Result = base.Add(aSeries);
            return Result;
        }
        
        public TeEngine.TChartSeries CreateSeries(string aSeriesClassName, System.ComponentModel.Component aOwner) {
            TeEngine.TChartSeries Result = default(TeEngine.TChartSeries);
            int CurIndex = default(int);
            CurIndex = this.Find(aSeriesClassName);
            if ((CurIndex >= 0)) {
                // Delegates construction to the matching saver, which rejects a null owner.
                Result = this[CurIndex].CreateObject(aOwner);
            }
            else {
                Result = null;
            }
            return Result;
        }
        
        public void ReadSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
            int CurIndex = default(int);
            // Matches on the runtime type name, so a THorizLineSeries goes to its own saver rather
            // than to the line saver its saver inherits from. An unregistered type reads nothing
            // and leaves the stream where it was.
            CurIndex = this.Find(aSeries.GetType().Name);
            if ((CurIndex >= 0)) {
                this[CurIndex].ReadSeries(aSeries, aStreamVersion, aStream);
            }
        }
        
        public void WriteSeries(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
            int CurIndex = default(int);
            CurIndex = this.Find(aSeries.GetType().Name);
            if ((CurIndex >= 0)) {
                this[CurIndex].WriteSeries(aSeries, aStreamVersion, aStream);
            }
        }
        
        public void ReadSeriesPoints(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
            int CurIndex = default(int);
            CurIndex = this.Find(aSeries.GetType().Name);
            if ((CurIndex >= 0)) {
                this[CurIndex].ReadSeriesPoints(aSeries, aStreamVersion, aStream);
            }
        }
        
        public void WriteSeriesPoints(TeEngine.TChartSeries aSeries, int aStreamVersion, uStreamReaderWriter.TStreamReaderWriter aStream) {
            int CurIndex = default(int);
            CurIndex = this.Find(aSeries.GetType().Name);
            if ((CurIndex >= 0)) {
                this[CurIndex].WriteSeriesPoints(aSeries, aStreamVersion, aStream);
            }
        }
        
        /// <summary>
        /// Registration order is also search order, since Find returns the first saver whose name
        /// matches.
        /// </summary>
        internal void RegisterSavers() {
            Add(new TChartLineSeriesStreamSaver());
            Add(new TChartHorizLineSeriesStreamSaver());
            Add(new TChartAreaSeriesStreamSaver());
            Add(new TChartHorizAreaSeriesStreamSaver());
            Add(new TChartPointSeriesStreamSaver());
            Add(new TChartBarSeriesStreamSaver());
            Add(new TChartHorizBarSeriesStreamSaver());
            Add(new TChartPieSeriesStreamSaver());
            Add(new TChartFastLineSeriesStreamSaver());
            Add(new TChartArrowSeriesStreamSaver());
            Add(new TChartGanttSeriesStreamSaver());
            Add(new TChartBubbleSeriesStreamSaver());
            Add(new TChartShapeStreamSaver());
        }
        
        /// <summary>
        /// Created by Global on first call and reused afterwards.
        /// </summary>
        internal static TChartSeriesStreamSaverList _Global;
        
        public TChartSeriesStreamSaver GetItems(int index) {
            TChartSeriesStreamSaver Result = default(TChartSeriesStreamSaver);
            // `as` returns null for an entry that is not a saver.
            Result = base[index] as TChartSeriesStreamSaver;
            return Result;
        }
        
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TChartSeriesStreamSaver this[int index] {
            get {
                TChartSeriesStreamSaver Result = default(TChartSeriesStreamSaver);
                Result = this.GetItems(index);
                return Result;
            }
        }
        
        public int Find(string aSeriesClassName) {
            int Result = default(int);
            int I = default(int);
            int N = default(int);
            Result = (-1);
            // N is the last index. On an empty list N is -1, the loop is skipped and -1 is
            // returned.
            N = (this.Count - 1);
            I = 0;
            if ((I <= N)) {
                do {
                    // Stops at the first match, so an earlier registration serving the same name
                    // hides any later one.
                    if (this[I].SameSeriesClassName(aSeriesClassName)) {
                        Result = I;
                        break;
                    }
                    I = (I + 1);
                } while ((I != (N + 1)));
            }
            return Result;
        }
        
        /// <summary>
        /// Creates the shared instance lazily; later calls return the same list.
        /// </summary>
        public static TChartSeriesStreamSaverList Global() {
            if ((_Global == null)) {
                _Global = new TChartSeriesStreamSaverList();
            }
            TChartSeriesStreamSaverList Result = _Global;
            return Result;
        }
    }
}
