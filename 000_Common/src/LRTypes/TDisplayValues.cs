namespace LRTypes
{
    public enum TDisplayValues
    {
        S_TIME, dvAverage, OTHER_TIME, LraMax = OTHER_TIME, MaxValues = OTHER_TIME
    }
}
