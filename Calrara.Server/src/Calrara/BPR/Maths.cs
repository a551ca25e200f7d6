using System;
using System.Collections;

namespace Calrara.BPR
{
	/// <summary>
	/// Maths.
	/// </summary>
	public class Maths
	{
		/// <summary>
		/// Calculates the standard deviation of a numer. See also <see cref="DeviationType"/>
		/// </summary>
		/// <param name="Values">Double [], an array of values</param>
		/// <param name="FieldIndex">Integer, the index of the position of the value to be calculated inside every subarray of the <paramref name="Values"/> array</param>
		/// <param name="CalculationType">DeviationType, population or sample</param>
		public static double StandardDeviation (double [][] Values, int FieldIndex, DeviationType CalculationType)
		{
			// Uses the one-pass form sqrt((sum of squares - sum^2/n)/d); for 2, 4, 6 that is (56 -
			// 144/3)/2 = 4, giving 2 for a sample.
			double DsqrTot = 0;
			double DTot = 0;
			foreach (double [] element in Values)
			{
				DTot = DTot + element[FieldIndex];
			}
			foreach (double [] element in Values)
			{
				DsqrTot = DsqrTot + element[FieldIndex]*element[FieldIndex];
			}

			if (CalculationType == DeviationType.Sample)
			{
				// Sample deviation divides by n - 1, so a single row gives 0/0 and returns NaN; an
				// empty array gives NaN in both branches.
				return Math.Sqrt((DsqrTot - (DTot * DTot) / Values.Length)/(Values.Length - 1));
			}
			else
			{
				return Math.Sqrt((DsqrTot - (DTot * DTot) / Values.Length)/Values.Length);
			}
		}

		/// <summary>
		/// Calculates the average value for a variable in a multidimensional array of doubles.
		/// </summary>
		/// <param name="Values">Double [], an array of values</param>
		/// <param name="FieldIndex">Integer, the index of the position of the value to be calculated inside every subarray of the <paramref name="Values"/> array</param>
		public static double Average (double [][]Values, int FieldIndex)
		{
			double DTot = 0;
			foreach (double [] element in Values)
			{
				DTot = DTot + element[FieldIndex];
			}
			// An empty array divides zero by zero and returns NaN rather than throwing.
			return DTot/Values.Length;
		}

		/// <summary>
		/// DeviationType, calculates the standard deviation of a sample or a population.
		/// </summary>
		public enum DeviationType
		{
			/// <summary>
			/// used for calculating the standard deviation of a population
			/// </summary>
			Population,
			/// <summary>
			/// used for calculating the standard deviation of a sample, a fraction of a population
			/// </summary>
			Sample
		}

		/// <summary>
		/// Sorts the rows in place by fieldToOrder, splits them into bands of that field, and sets
		/// to null each row whose fieldToClear lies more than two standard deviations from its band
		/// mean in log space. The returned array is the same instance, now holding null rows.
		/// </summary>
		public static double[][] ClearAndSortDirtyData (double[][] data, int fieldToOrder, int fieldToClear)
		{
			int delta;
			int start = 0;

			Array.Sort(data, new ArraySorter(fieldToOrder));
			ArrayList Intervals = new ArrayList();
			int rowCount = data.Length;
			double[] row = data[0];
			// The range is taken from column 0, not from fieldToOrder, so the band width only
			// matches the sort field when fieldToOrder is 0.
			int range = (int)(data[rowCount-1][0] - row[0]);
			int divisions = 10;
			// Integer division: a range of 95 gives a band width of 9.
			delta = range / divisions;
			int nextIntervalStart = (int)row[fieldToOrder] + delta;
			
			if (delta <= rowCount)
			{
				for (int i = 0; i < rowCount; i++)
				{
					// A band closes at the first row past its upper limit, and that row opens the
					// next band. Rows after the last closed band form a final band.
					if ((data[i][fieldToOrder]) > nextIntervalStart)
					{
						Intervals.Add(new int [2] {start, i});
						start = i;
						nextIntervalStart = nextIntervalStart + delta;
					}
				}
				Intervals.Add(new int [2] {start, rowCount});
			}
			else
			{
				Intervals.Add (new int[2] {start, rowCount - 1});
			}


			double LnSum;
			double LnSqrSum;
			double Separator;
			double CalcAvg;
			double CalcStDev;
			double UpperBoundStDev;
			double LowerBoundStDev;
			

			for (int i = 0; i < Intervals.Count; i++)
			{
				int startRow = ((int[])Intervals[i])[0];
				int endRow = ((int[])Intervals[i])[1];
				LnSum = 0;
				LnSqrSum = 0;

				for(int j = startRow; j < endRow; j++)
				{
					// Log of zero or a negative value yields -Infinity or NaN, which spreads
					// through the band statistics.
					double lnx = Math.Log (data[j][fieldToClear]);
					LnSqrSum = LnSqrSum + (lnx)*(lnx);
					LnSum = LnSum + lnx ;
				}

				Separator = endRow - startRow;
				CalcAvg = LnSum/Separator;
				// A band of one row makes Separator - 1 zero, so the deviation is NaN and no row
				// in that band is removed by the bounds test.
				CalcStDev = Math.Sqrt((LnSqrSum - (LnSum * LnSum) / Separator)/(Separator - 1));

				for (; startRow < endRow; startRow++)
				{	
					if (null != data[startRow])
					{
						double TestValue = data[startRow][fieldToClear];
						double OrderValue = data[startRow][fieldToOrder];
						UpperBoundStDev = CalcAvg + 2 * CalcStDev;
						LowerBoundStDev = CalcAvg - 2 * CalcStDev;

						// Bounds are exp(mean ± 2σ) of the logs, so the accepted range is
						// multiplicative around the geometric mean. Rows with order value above
						// 100 and a test value below 1 are always dropped.
						if (TestValue > Math.Exp(UpperBoundStDev) || TestValue < Math.Exp(LowerBoundStDev) ||
							(OrderValue > 100 && TestValue < 1))
						{
							data[startRow] = null;
						}
					}
				}
			}
		
			return data;
		}



	}


	public class ArraySorter : IComparer
	{
		private int ix;

		public ArraySorter (int SortFieldIndex)
		{
			ix = SortFieldIndex;
		}

		/// <summary>
		/// Both arguments must be arrays whose element at ix implements IComparable. A null row
		/// causes a NullReferenceException.
		/// </summary>
		public int Compare (object x, object y)
		{
			IComparable xx = (IComparable)((Array)x).GetValue(ix);
			IComparable yy = (IComparable)((Array)y).GetValue(ix);
			return xx.CompareTo(yy);
		}


	}
}
