/*
 * Evaluates an arithmetic and boolean expression by recursive descent over one string, one parser
 * object per call holding the text and a cursor. Each level parses the next tighter one and loops
 * over its own operators, from OR through AND, NOT, a single comparison, + and -, * and / down to
 * signs, parentheses and numbers; comparisons and logic yield 1 or 0. EvaluateExpression runs the
 * chain and requires the whole text to be consumed.
 */
using System;
using System.Globalization;

namespace Evaluator.Units
{
    /// <summary>
    /// Evaluates an alert rule's condition once its placeholders are replaced by numbers, e.g.
    /// "12.5 > 10 AND (3 &lt;= 4 OR NOT 1 = 2)": numbers (with the current decimal separator),
    /// + - * /, parentheses, the comparisons = &lt;&gt; &lt; &gt; &lt;= &gt;= (also == !=), and AND OR NOT
    /// (also &amp;&amp; || !), any case. A number counts as true when it is not 0.
    /// </summary>
    [Borland.Delphi.TUnitName("Evaluator")]
    public sealed class Evaluator
    {
        private string FText;
        private int FPos;

        private Evaluator(string Text)
        {
            FText = Text ?? "";
        }

        /// <summary>True when the expression's value is true (not 0); Expression is given back trimmed.</summary>
        public static bool EvaluateExpression(ref string Expression)
        {
            Expression = (Expression ?? "").Trim();
            Evaluator E = new Evaluator(Expression);
            double V = E.ParseOr();
            E.SkipBlanks();
            // Leftover text means the expression ended early: in "1 2" parsing stops after 1, so
            // this throws.
            if (E.FPos < E.FText.Length)
            {
                throw new FormatException("Bad expression: " + Expression);
            }
            return V != 0;
        }

        private void SkipBlanks()
        {
            while (FPos < FText.Length && char.IsWhiteSpace(FText[FPos])) FPos++;
        }

        /// <summary>
        /// Matches Token at the cursor ignoring case and consumes it only on a match; a failed
        /// match consumes just the skipped blanks.
        /// </summary>
        private bool Take(string Token)
        {
            SkipBlanks();
            if (string.Compare(FText, FPos, Token, 0, Token.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            // A word operator must not run into a following letter (AND vs ANDROID).
            if (char.IsLetter(Token[0]) && FPos + Token.Length < FText.Length && char.IsLetterOrDigit(FText[FPos + Token.Length])) return false;
            FPos += Token.Length;
            return true;
        }

        /// <summary>
        /// Both sides are always parsed, since the text must be consumed, so there is no
        /// short-circuit; e.g. 0 OR 5 gives 1.
        /// </summary>
        private double ParseOr()
        {
            double V = ParseAnd();
            while (Take("OR") || Take("||"))
            {
                double R = ParseAnd();
                V = (V != 0 || R != 0) ? 1 : 0;
            }
            return V;
        }

        private double ParseAnd()
        {
            double V = ParseNot();
            while (Take("AND") || Take("&&"))
            {
                double R = ParseNot();
                V = (V != 0 && R != 0) ? 1 : 0;
            }
            return V;
        }

        /// <summary>
        /// The ! test first checks for != so a not-equal sign is never half-read as NOT. NOT binds
        /// looser than comparisons: NOT 1 = 2 is NOT (1 = 2), giving 1.
        /// </summary>
        private double ParseNot()
        {
            if (Take("NOT") || (!LookAt("!=") && Take("!")))
            {
                return ParseNot() != 0 ? 0 : 1;
            }
            return ParseCompare();
        }

        /// <summary>
        /// Unlike Take this compares case-sensitively and never consumes the token.
        /// </summary>
        private bool LookAt(string Token)
        {
            SkipBlanks();
            return string.Compare(FText, FPos, Token, 0, Token.Length, StringComparison.Ordinal) == 0;
        }

        private double ParseCompare()
        {
            double L = ParseSum();
            // Two-character operators come before their one-character prefixes, otherwise <= would
            // be read as < followed by a stray =.
            string[] Ops = { "<=", ">=", "<>", "!=", "==", "=", "<", ">" };
            foreach (string Op in Ops)
            {
                if (Take(Op))
                {
                    double R = ParseSum();
                    switch (Op)
                    {
                        case "<=": return L <= R ? 1 : 0;
                        case ">=": return L >= R ? 1 : 0;
                        case "<>": case "!=": return L != R ? 1 : 0;
                        case "<": return L < R ? 1 : 0;
                        case ">": return L > R ? 1 : 0;
                        default: return L == R ? 1 : 0;
                    }
                }
            }
            // With no operator the sum passes through. Only one comparison is read per level, so
            // in 1 < 2 < 3 the second < is left over and EvaluateExpression throws.
            return L;
        }

        /// <summary>
        /// Left-associative: 8 - 3 - 2 gives 3, not 7.
        /// </summary>
        private double ParseSum()
        {
            double V = ParseProduct();
            while (true)
            {
                if (Take("+")) V += ParseProduct();
                else if (Take("-")) V -= ParseProduct();
                else return V;
            }
        }

        /// <summary>
        /// Division is on doubles, so 1 / 0 gives infinity instead of throwing, which then counts
        /// as true.
        /// </summary>
        private double ParseProduct()
        {
            double V = ParseUnary();
            while (true)
            {
                if (Take("*")) V *= ParseUnary();
                else if (Take("/")) V /= ParseUnary();
                else return V;
            }
        }

        private double ParseUnary()
        {
            if (Take("-")) return -ParseUnary();
            if (Take("+")) return ParseUnary();
            if (Take("("))
            {
                double V = ParseOr();
                if (!Take(")")) throw new FormatException("Missing ) in: " + FText);
                return V;
            }
            SkipBlanks();
            string Sep = Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString();
            int Start = FPos;
            // The scan accepts digits, '.', the local separator and E, and a sign only right after
            // E, so 1.5e-3 is one number while the - in 2-1 ends it.
            while (FPos < FText.Length && (char.IsDigit(FText[FPos]) || FText[FPos] == '.' || FText[FPos].ToString() == Sep || FText[FPos] == 'E' || FText[FPos] == 'e'
                || ((FText[FPos] == '-' || FText[FPos] == '+') && FPos > Start && (FText[FPos - 1] == 'E' || FText[FPos - 1] == 'e'))))
            {
                FPos++;
            }
            string S = FText.Substring(Start, FPos - Start);
            if (S.Length == 0) throw new FormatException("Number expected at " + Start + " in: " + FText);
            // With ',' as separator, 12,5 becomes 12.5 before the invariant parse; a malformed run
            // such as 1.2.3 makes double.Parse throw.
            if (Sep != ".") S = S.Replace(Sep, ".");
            return double.Parse(S, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
