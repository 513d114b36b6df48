namespace RIPerformanceOverviewForm.Units
{
    /// <summary>
    /// Unit class of the performance overview editor form.
    /// </summary>
    public sealed class RIPerformanceOverviewForm
    {
        private TRIFormPerformanceOverview TRIFormPerformanceOverview;
    }
}
