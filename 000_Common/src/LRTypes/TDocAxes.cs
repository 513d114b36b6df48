namespace LRTypes
{
    /// <summary>
    /// The axis titles of a graph, by slot: 0 the bottom X axis, 1 the left Y axis, 2 the right Y
    /// axis, 3 the top X axis (graph files: XAxisTitle, YLeftAxisTitle, YRightAxisTitle,
    /// XTopAxisTitle); daLast is one past the last. The callers' other names are aliases.
    /// </summary>
    public enum TDocAxes
    {
        daLeft = 0, daBottom = 1, daRight = 2, daTop = 3, daLast = 4,
        daFirst = daLeft, daXTitle = daLeft, taXbottom = daLeft, axX = daLeft, TWOAB = daLeft, DA_BOTTOM_AXIS = daLeft, BottomAxis = daLeft,
        daYTitle = daBottom, axY = daBottom, TWOAR = daBottom, DA_LEFT_AXIS = daBottom, LeftAxis = daBottom,
        TWOAL = daRight, DA_RIGHT_AXIS = daRight, RightAxis = daRight,
        doTopAxis = daTop, TWOAT = daTop, TopAxis = daTop
    }
}
