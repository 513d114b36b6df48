/*
 * Holds up to MAX_NUMBERS ints, of which Count are in use. __Initialize__ must run first, because
 * a default struct has Values null.
 */
namespace LRTypes
{
    public struct NumbersListRec
    {
        public const int MAX_NUMBERS = 256;
        public int Count;
        public int[] Values;

        public void __Initialize__()
        {
            Count = 0;
            Values = new int[MAX_NUMBERS];
        }
    }
}
