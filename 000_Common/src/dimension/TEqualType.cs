namespace dimension
{
    /// <summary>How a filter dimension compares with its values: in the list, or not in it.
    /// The later names are the callers' other spellings of the same two values.</summary>
    public enum TEqualType
    {
        etEqual,
        etNotEqual,

        etEqualTo = etEqual, etIN = etEqual, cedEqual = etEqual, itIn = etEqual, enEqual = etEqual, Equal = etEqual,
        etNotEqualTo = etNotEqual, NotEqual = etNotEqual
    }
}
