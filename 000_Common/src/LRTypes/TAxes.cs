namespace LRTypes
{
    /// <summary>The axis titles of a series info, by slot (0 X, 1 Y, 2 the time / third title); the callers' other names are aliases.</summary>
    public enum TAxes
    {
        axX = 0, axY = 1, axTime = 2,
        atX = axX, vaXAxis = axX, XAXIS = axX, XAxis = axX, AX_X_AXIS = axX, GR_XAXIS = axX, TopAxis = axX,
        atY = axY, YAXIS = axY, AX_Y_AXIS = axY, GR_YAXIS = axY, LeftAxis = axY, axVertA = axY, axLeftChart = axY
    }
}
