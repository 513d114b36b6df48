namespace dimension
{
    /// <summary>A discrete filter by pattern: none, the values LIKE the patterns, or NOT LIKE.</summary>
    public enum TLikeComparison
    {
        lcNone,
        Like,
        NotLike,

        None = lcNone
    }
}
