/*
 * Defines two width constants and a shared form reference, and forces the listed VCL, grid,
 * dimension and project types to initialize in order. It also provides TruncLikeWhole, which turns
 * a double into an integer made from its sign and first five significant digits.
 */
namespace RelatedDimGridForm.Units {
    public sealed class RelatedDimGridForm {
        /// <summary>
        /// Typed ushort and byte, so both are promoted to int in arithmetic. Because they are
        /// consts, their values are compiled into each caller.
        /// </summary>
        public const ushort MAX_FIRST_COLUMN_WIDTH = 280;
        public const byte TEXT_EDGES_WIDTH = 45;
        /// <summary>
        /// Public and static, so it is shared by every user of the class; nothing in this class
        /// assigns it.
        /// </summary>
        public static TRelatedDimForm RelatedDimForm;
        static RelatedDimGridForm() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RelatedDimGridForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            InitializeUnit();
        }
        /// <summary>
        /// The exponent is dropped, so magnitude is lost. For example, 123.456 and 1.23456 both
        /// give 12345, and 0.5 gives 50000.
        /// </summary>
        internal static long TruncLikeWhole(double aValue) {
            int dotPos;
            long result;
            // Delphi's scientific format writes one digit, the decimal point, the remaining
            // significant digits, then an exponent. For example, 123.456 with 18 significant
            // digits starts 1.2345600.
            string text = Borland.Delphi.Units.System.FloatToStrF(aValue, Borland.Delphi.Units.System.TFormatFloatType.ffExponent, 18);
            dotPos = Borland.Delphi.Units.System.Pos(".", text);
            if (dotPos > 0) {
                // Removing the point makes the mantissa digits contiguous, so 1.23456... becomes
                // 123456....
                Borland.Delphi.Units.System.Delete(ref text, dotPos, 1);
                // The point's old position plus four is the first character to cut. With the point
                // at 2, or at 3 after a minus sign, exactly five digits remain in front of it.
                dotPos += 4;
                // int.MaxValue as the count deletes everything to the end, exponent included,
                // leaving for example 12345 or -12345.
                Borland.Delphi.Units.System.Delete(ref text, dotPos, int.MaxValue);
            }
            // Zero formats as 0.000... and reduces to 00000, which parses as 0.
            result = Borland.Vcl.Units.SysUtils.StrToInt64(text);
            return result;
        }
        public static void InitializeUnit() {
        }
    }
}
