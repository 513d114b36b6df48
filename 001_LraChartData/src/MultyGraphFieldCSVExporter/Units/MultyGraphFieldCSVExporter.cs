/*
 * Supplies an ordering for TCSVColumn items, taken as object so it can serve as a comparison
 * callback. Columns sort by source column index, then by result name.
 */
using System;

using System.Windows.Forms;

namespace MultyGraphFieldCSVExporter.Units
{
    using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using LRTypes.Units;
using LraConstants.Units;


    public sealed class MultyGraphFieldCSVExporter
    {
        internal static int __Compare(object Item1, object Item2)
        {
         int result;
         
         // This is negative when Item1's source index is lower: 2 minus 5 gives -3, so Item1 sorts
         // first. A non-TCSVColumn argument makes the cast throw.
         result = ((TCSVColumn)(Item1)).SourceColIndex - ((TCSVColumn)(Item2)).SourceColIndex;
         if (result == 0)
         {
            // The names break ties only when the indexes are equal. String.Compare is
            // culture-sensitive and places a null name before any non-null one.
            result = global::System.String.Compare(((TCSVColumn)(Item1)).ResultName, ((TCSVColumn)(Item2)).ResultName);
         }
         
         return result;
        }
static MultyGraphFieldCSVExporter()
        {
        }
        public static void xs()
        {
        }
    }
}
