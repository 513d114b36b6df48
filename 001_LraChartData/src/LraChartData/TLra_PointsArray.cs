/*
 * Stores a growable list of paired x and y doubles in two parallel arrays, whose first m_Count
 * slots hold data. AddXY appends a pair and calls Grow when the arrays are full, while
 * SetTheLength sets the count and resizes both arrays directly. Both arrays are resized together,
 * so an index refers to the same point in each. SortByX passes both arrays to a library routine
 * over the filled range, and Dispose swaps them for empty arrays.
 */
namespace LraChartData
{

	using System;

	using Borland.Delphi;


	using Lra_Functions.Units;

	[Borland.Delphi.TUnitNameAttribute("LraChartData")]
	public class TLra_PointsArray: IDisposable
	{

		/// <summary>
		/// Number of filled slots; the arrays may be longer, and the rest is spare capacity.
		/// </summary>
		internal int m_Count = 0;

		internal double[] m_XArray = null;

		internal double[] m_YArray = null;

		/// <summary>
		/// Set once Dispose has run, so later calls do nothing.
		/// </summary>
		protected internal bool Disposed_ = false;

		public virtual void Dispose()
		{
			if (!(this.Disposed_))
			{
				{
					// Replaces the x array with a new empty one; i is forced to 0 whenever the old
					// array has elements, so nothing is copied.
					var s = this;
					double[] a = s.m_XArray;
					double[] x = new double[0];
					double[] b = x;
					int i;
					if (!(a == null))
					{
						if ((i = a.Length) > 0)
						{
							i = 0;
						}
						if (i > 0)
						{
							System.Array.Copy(a, b, i);
						}
					}
					s.m_XArray = x;
				}
				{
					// Same replacement for the y array.
					var s = this;
					double[] a = s.m_YArray;
					double[] x = new double[0];
					double[] b = x;
					int i;
					if (!(a == null))
					{
						if ((i = a.Length) > 0)
						{
							i = 0;
						}
						if (i > 0)
						{
							System.Array.Copy(a, b, i);
						}
					}
					s.m_YArray = x;
				}
				this.Disposed_ = true;
			}
		}

		/* TLra_PointsArray.SetTheLength */
		public void SetTheLength(int NewLength)
		{
			// Resizes both arrays to exactly NewLength and copies the first min(old length,
			// NewLength) values. For example, 10 stored points with NewLength 3 keep the first 3
			// pairs, while NewLength 20 keeps all 10 and zero-fills the rest. A negative NewLength
			// yields empty arrays.
			m_Count = NewLength;
			/* SetLength */
			{
				var s = this;
				double[] a = s.m_XArray;
				var x = NewLength;
				if (NewLength < 0)
				{
					x = 0;
				}
				var y = new double[x];
				double[] b = y;
				int i;
				// Nothing is copied when the target is empty or the old array was never allocated.
				if (!(NewLength <= 0 || a == null))
				{
					if ((i = a.Length) > NewLength)
					{
						i = NewLength;
					}
					if (i > 0)
					{
						System.Array.Copy(a, b, i);
					}
				}
				s.m_XArray = y;
			}
			/* SetLength */
			{
				var s = this;
				double[] a = s.m_YArray;
				var x = NewLength;
				if (NewLength < 0)
				{
					x = 0;
				}
				var y = new double[x];
				double[] b = y;
				int i;
				if (!(NewLength <= 0 || a == null))
				{
					if ((i = a.Length) > NewLength)
					{
						i = NewLength;
					}
					if (i > 0)
					{
						System.Array.Copy(a, b, i);
					}
				}
				s.m_YArray = y;
			}
		}

		/* TLra_PointsArray.AddXY */
		public void AddXY(double X, double Y)
		{
			// The arrays are full, including the null case where both sides are 0, so the first
			// add allocates.
			if (m_Count == ((m_XArray != null) ? (m_XArray.Length) : 0))
			{
				Grow();
			}
			XArray[m_Count] = X;
			YArray[m_Count] = Y;
			m_Count++;
		}

		/* TLra_PointsArray.SortByX */
		public void SortByX()
		{
			// Passes only indices 0 to m_Count - 1, which leaves spare capacity out; both arrays
			// go by reference so the routine can replace them.
			global::Lra_Functions.Units.Lra_Functions.MergeSortWithExtraData(ref m_XArray, 0, m_Count - 1, ref
				m_YArray);
		}

		/* TLra_PointsArray.Grow */
		public void Grow()
		{
			int num;
			// Small arrays grow by 64 and larger ones double: 0 becomes 64, 64 becomes 128, and
			// 128 becomes 256.
			if (((XArray != null) ? (XArray.Length) : 0) < 64)
			{
				num = (((XArray != null) ? (XArray.Length) : 0)) + 64;
			}
			else
			{
				num = (((XArray != null) ? (XArray.Length) : 0)) << 1;
			}
			/* SetLength */
			{
				// Copies existing values into the larger array; slots from the old length upward
				// stay zero.
				var s = this;
				double[] a = s.m_XArray;
				var x = num;
				if (num < 0)
				{
					x = 0;
				}
				var y = new double[x];
				double[] b = y;
				int i;
				if (!(num <= 0 || a == null))
				{
					if ((i = a.Length) > num)
					{
						i = num;
					}
					if (i > 0)
					{
						System.Array.Copy(a, b, i);
					}
				}
				s.m_XArray = y;
			}
			/* SetLength */
			{
				// Same reallocation for y, sized from the x array's old length, so both stay equal
				// in length.
				var s = this;
				double[] a = s.m_YArray;
				var x = num;
				if (num < 0)
				{
					x = 0;
				}
				var y = new double[x];
				double[] b = y;
				int i;
				if (!(num <= 0 || a == null))
				{
					if ((i = a.Length) > num)
					{
						i = num;
					}
					if (i > 0)
					{
						System.Array.Copy(a, b, i);
					}
				}
				s.m_YArray = y;
			}
		}

		/// <summary>
		/// Returns the live array, not a copy, and it may be longer than Count; Browsable(false)
		/// hides it from the designer's property grid.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public double[] XArray
		{
			get
			{
				double[] Result = m_XArray;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public double[] YArray
		{
			get
			{
				double[] Result = m_YArray;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int Count
		{
			get
			{
				int Result = m_Count;
				return Result;
			}
		}

		/// <summary>
		/// The Delphi TObject-style members from here on each forward to TObjectHelper with this
		/// instance or the given type.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: Borland.Delphi.TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(String))]
		public static string ClassName([Borland.Delphi.TAliasType(typeof(TClass))]
			System.Type Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(Boolean))]
		public static bool ClassNameIs([Borland.Delphi.TAliasType(typeof(TClass))]
			System.Type Self, [System.Runtime.InteropServices.In()]
			[Borland.Delphi.TAliasType(typeof(String))]
			string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(TClass))]
		public static TClass ClassParent(
			[Borland.Delphi.TAliasType(typeof(TClass))]
			System.Type Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(object))]
		public static System.Type ClassInfo([Borland.Delphi.TAliasType(typeof(TClass))]
			System.Type Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(Boolean))]
		public static bool InheritsFrom(
			[Borland.Delphi.TAliasType(typeof(TClass))]
			System.Type Self, [Borland.Delphi.TAliasType(typeof(TClass))]
			System.Type AClass)
		{
			// AClass is wrapped with TClass.Of before the call, unlike Self.
			return TObjectHelper.InheritsFrom(Self, TClass.Of(AClass));
		}

		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(System.Reflection.MemberInfo))]
		public static System.Reflection.MemberInfo MethodAddress(
			[Borland.Delphi.TAliasType(typeof(TClass))]
			System.Type Self, [System.Runtime.InteropServices.In()]
			[Borland.Delphi.TAliasType(typeof(String))]
			string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(String))]
		public static string MethodName(
			[Borland.Delphi.TAliasType(typeof(TClass))]
			System.Type Self, [Borland.Delphi.TAliasType(typeof(System.Reflection.MemberInfo))]
			System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		[return: Borland.Delphi.TAliasType(typeof(object))]
		public object FieldAddress(
			[System.Runtime.InteropServices.In()]
			[Borland.Delphi.TAliasType(typeof(String))]
			string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

}
