namespace QGridMemoryDataSource.Units
{
	/// <summary>Unit class of the QGridMemoryDataSource unit.</summary>
	public static class QGridMemoryDataSource
	{
	}
}
