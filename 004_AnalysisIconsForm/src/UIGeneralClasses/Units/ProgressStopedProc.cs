namespace UIGeneralClasses.Units
{
	/// <summary>
	/// A handler told when the user stops the progress window; it is added to the window's
	/// StopProgress event, so it has that event's shape.
	/// </summary>
	public delegate void ProgressStopedProc(object Sender, System.EventArgs e);
}
