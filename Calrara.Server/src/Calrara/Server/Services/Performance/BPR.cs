/*
 * Fits time = TOO + GAMMA * (flow/800)^BETA0 to observed flow and time pairs. Callers add rows
 * with AddData, then Generate seeds the parameters from band averages, minimises the sum of
 * squared residuals by conjugate gradient with a line search, and returns a BPR. The current
 * point, search start, direction, gradient and residual sum are shared through fields by Core,
 * minalfapar, funz and Calculate.
 */
using System;
using System.Collections;
using System.Threading;

namespace Calrara.Server.Services.Performance
{
	public class BPR
	{
		private double _too;
		private double _gamma;
		private double _beta0;
		public double TOO
		{
			get
			{
				return _too;
			}
			set
			{
				_too = value;
			}
		}
		public double GAMMA
		{
			get
			{
				return _gamma;
			}
			set
			{
				_gamma = value;
			}
		}
		public double BETA0
		{
			get
			{
				return _beta0;
			}
			set
			{
				_beta0 = value;
			}
		}
		public BPR()
		{
		}
		/// <summary>
		/// At flow 800 the ratio is 1, so the result is TOO + GAMMA whatever BETA0 is.
		/// </summary>
		public double GetValueFor(double flow)
		{
			// Flow is scaled by a fixed 800; BPRGenerator converts a fit made at a scale of 1000
			// to this scale.
			return TOO + GAMMA * Math.Pow(flow / 800, BETA0);
		}
	}
	/// <summary>
	/// Rows are {flow, time, 0}; points are {too, gamma, beta}; volumeMax (800 or 1000) scales flow
	/// during the fit.
	/// </summary>
	public class BPRGenerator
	{
		private Random random;
		private ArrayList inputData;
		private double SumSqrRes;
		private double starttoo;
		private double startgamma;
		private double startbeta0;
		private double finaltoo;
		private double finalgamma;
		private double finalbeta0;
		private double volumeMax;
		private double step;
		private double[] gradiente;
		private double[] punto;
		private double[] puntonuovo;
		private double[] puntopartenza;
		private double[] puntoiniziociclo;
		private double[] direzione;
		private int sleep;
		private int maxIterations = 10000;

		public BPRGenerator():this(0, 0, 0, 0)
		{
		}
		public BPRGenerator(int sleep, int unitId, int _jobType, int _span)
		{
			inputData = new ArrayList();
			random = new Random();
			this.sleep = sleep;

		}
		/// <summary>
		/// At least one row must be added first; a fit ending on NaN returns -1 for all three
		/// parameters.
		/// </summary>
		public BPR Generate()
		{
			setInitialConditions();
			Core();
			return new BPR
			{
				TOO = finaltoo,
				GAMMA = finalgamma,
				BETA0 = finalbeta0
			};
		}
		/// <summary>
		/// The first and last rows are read as the lowest and highest flow, so rows are expected in
		/// ascending flow order. Seeds come from solving time = too + gamma * x^2 through a low
		/// band and a middle band, with x = flow / volumeMax and beta fixed at 2.
		/// </summary>
		public void setInitialConditions()
		{
			int count = inputData.Count;
			double[] first = (double[])inputData[0];
			double[] last = (double[])inputData[count - 1];
			if (last[0] > 800.0)
			{
				volumeMax = 1000.0;
			}
			else
			{
				volumeMax = 800.0;
			}
			// Bands are a fiftieth of the flow range wide, truncated; flows 100 to 1100 give width
			// 20 and middle 600.
			int range = (int)(last[0] - first[0]);
			int middle = (int)((last[0] + first[0]) / 2.0);
			int divisions = 50;
			int width = range / divisions;
			double timeSum = 0.0;
			double flowSum = 0.0;
			int index = 0;
			int middleCount = 0;
			double[] row;
			// Takes at least one row, up to and including the first whose flow reaches first flow
			// + width.
			do
			{
				row = (double[])inputData[index];
				flowSum += row[0];
				timeSum += row[1];
				index++;
			}
			while (row[0] < first[0] + width);
			double lowFlow = flowSum / index;
			double lowTime = timeSum / index;
			timeSum = 0.0;
			flowSum = 0.0;
			// Skips until flow reaches middle - width, then averages the following rows through
			// the first reaching middle + width.
			while (row[0] < middle - width)
			{
				row = (double[])inputData[index];
				index++;
			}
			do
			{
				row = (double[])inputData[index];
				flowSum += row[0];
				timeSum += row[1];
				index++;
				middleCount++;
			}
			while (row[0] < middle + width);
			double middleFlow = flowSum / middleCount;
			double middleTime = timeSum / middleCount;
			// With volumeMax 1000, low (200, 10) and middle (600, 18): gamma = 8 / (0.36 - 0.04) =
			// 25 and too = (0.72 - 3.6) / (0.04 - 0.36) = 9.
			starttoo = (lowFlow / volumeMax * (lowFlow / volumeMax) * middleTime - middleFlow / volumeMax * (middleFlow / volumeMax) * lowTime) / (lowFlow / volumeMax * (lowFlow / volumeMax) - middleFlow / volumeMax * (middleFlow / volumeMax));
			startgamma = (middleTime - lowTime) / (middleFlow / volumeMax * (middleFlow / volumeMax) - lowFlow / volumeMax * (lowFlow / volumeMax));
			startbeta0 = 2.0;
		}
		public void AddData(double flow, double time)
		{
			double[] Element = new double[]
			{
				flow,
				time,
				0.0
			};
			inputData.Add(Element);
		}
		/// <summary>
		/// Leaves the residual sum and its gradient at puntonuovo in SumSqrRes and gradiente.
		/// </summary>
		private void Calculate()
		{
			double too = puntonuovo[0];
			double gamma = puntonuovo[1];
			double beta = puntonuovo[2];
			SumSqrRes = 0.0;
			double gradToo = 0.0;
			double gradGamma = 0.0;
			double gradBeta = 0.0;
			foreach (double[] element in inputData)
			{
				double flow = element[0];
				double time = element[1];
				double ratio = flow / volumeMax;
				double power = Math.Pow(ratio, beta);
				double estimate = too + gamma * power;
				double residual = time - estimate;
				// Derivatives of r squared: -2r for too, -2r x^beta for gamma, -2r gamma ln(x)
				// x^beta for beta.
				gradToo += -2.0 * residual;
				gradGamma += -2.0 * residual * power;
				// A zero flow adds nothing to the beta gradient, as ratio^beta * log(ratio) tends to 0.
				if (ratio != 0.0)
				{
					gradBeta += -2.0 * residual * gamma * Math.Log(ratio) * power;
				}
				SumSqrRes += residual * residual;
			}
			gradiente = new double[]
			{
				gradToo,
				gradGamma,
				gradBeta
			};
			Thread.Sleep(sleep);
		}
		public double Rnd()
		{
			return random.NextDouble();
		}
		/// <summary>
		/// Each pass mixes the negative gradient with the previous direction by the ratio of
		/// squared gradient norms, normalises, and line-searches from the current point.
		/// </summary>
		private void Core()
		{
			double initialStep = 0.5;
			punto = new double[3];
			punto[0] = starttoo;
			punto[1] = startgamma;
			punto[2] = startbeta0;
			puntonuovo = new double[3];
			puntopartenza = new double[3];
			for (int i = 0; i < 3; i++)
			{
				puntonuovo[i] = punto[i];
				puntopartenza[i] = punto[i];
			}
			Calculate();
			double tolerance = 0.0001;
			direzione = new double[3];
			puntoiniziociclo = new double[3];
			double[] antigradiente = new double[3];
			Calculate();
			double normSqr = 0.0;
			for (int i = 0; i < 3; i++)
			{
				puntopartenza[i] = puntonuovo[i];
				puntoiniziociclo[i] = puntonuovo[i];
				antigradiente[i] = -gradiente[i];
				normSqr += antigradiente[i] * antigradiente[i];
				direzione[i] = antigradiente[i];
			}
			double previousNormSqr = normSqr;
			step = initialStep;
			double directionNorm = Math.Sqrt(previousNormSqr);
			double directionNormSqr = 0.0;
			for (int i = 0; i < 3; i++)
			{
				direzione[i] = direzione[i] / directionNorm;
			}
			minalfapar();
			int restarts = 1;
			double displacement = 0.0;
			double residualChange = SumSqrRes;
			double previousSumSqrRes = SumSqrRes;
			for (int i = 0; i < 3; i++)
			{
				displacement += (puntonuovo[i] - puntoiniziociclo[i]) * (puntonuovo[i] - puntoiniziociclo[i]);
			}
			displacement = Math.Sqrt(displacement);
			int iteration = 0;
			do
			{
				iteration++;
				normSqr = 0.0;
				for (int i = 0; i < 3; i++)
				{
					puntopartenza[i] = puntonuovo[i];
					puntoiniziociclo[i] = puntonuovo[i];
					antigradiente[i] = -gradiente[i];
					normSqr += antigradiente[i] * antigradiente[i];
				}
				double beta;
				// Every third iteration drops the previous direction and increments restarts,
				// shrinking the first line-search step from 0.5 to 0.25 at iteration 3, 0.1667 at
				// 6.
				if (iteration % 3 == 0)
				{
					beta = 0.0;
					restarts++;
				}
				else
				{
					beta = normSqr / previousNormSqr;
				}
				previousNormSqr = normSqr;
				directionNormSqr = 0.0;
				for (int i = 0; i < 3; i++)
				{
					// Multiplying by directionNorm restores the previous unnormalised direction
					// before mixing.
					direzione[i] = antigradiente[i] + beta * direzione[i] * directionNorm;
					directionNormSqr += direzione[i] * direzione[i];
				}
				directionNorm = Math.Sqrt(directionNormSqr);
				for (int i = 0; i < 3; i++)
				{
					direzione[i] = direzione[i] / directionNorm;
				}
				step = initialStep / restarts;
				minalfapar();
				// Convergence figures refresh only here: displacement is this iteration's move,
				// residualChange the drop since the last check; the loop stops when either reaches
				// 0.0001.
				if (iteration % 3 == 0)
				{
					displacement = 0.0;
					for (int i = 0; i < 3; i++)
					{
						displacement += (puntonuovo[i] - puntoiniziociclo[i]) * (puntonuovo[i] - puntoiniziociclo[i]);
					}
					displacement = Math.Sqrt(displacement);
					residualChange = Math.Abs(previousSumSqrRes - SumSqrRes);
					previousSumSqrRes = SumSqrRes;
				}
			}
			while (displacement > tolerance && residualChange > tolerance && iteration < maxIterations);
			if (!double.IsNaN(puntonuovo[0]) && !double.IsNaN(puntonuovo[1]) && !double.IsNaN(puntonuovo[2]))
			{
				finaltoo = puntonuovo[0];
				// BPR scales flow by 800, so gamma is multiplied by (800 / volumeMax)^beta;
				// volumeMax 1000, gamma 25, beta 2 give 16, and GetValueFor(1000) still adds 16 *
				// 1.25^2 = 25.
				finalgamma = puntonuovo[1] * Math.Pow(800.0 / volumeMax, puntonuovo[2]);
				finalbeta0 = puntonuovo[2];
				return;
			}
			finaltoo = -1.0;
			finalgamma = -1.0;
			finalbeta0 = -1.0;
		}
		/// <summary>
		/// Clamps too to [1, 60], gamma to [1, 1000] and beta to [1, 10], leaving puntonuovo and
		/// gradiente at the clamped point.
		/// </summary>
		private double funz(double x)
		{
			puntonuovo[0] = puntopartenza[0] + direzione[0] * x;
			puntonuovo[1] = puntopartenza[1] + direzione[1] * x;
			puntonuovo[2] = puntopartenza[2] + direzione[2] * x;
			puntonuovo[0] = ((puntonuovo[0] < 1.0) ? 1.0 : puntonuovo[0]);
			puntonuovo[1] = ((puntonuovo[1] < 1.0) ? 1.0 : puntonuovo[1]);
			puntonuovo[2] = ((puntonuovo[2] < 1.0) ? 1.0 : puntonuovo[2]);
			puntonuovo[0] = ((puntonuovo[0] > 60.0) ? 60.0 : puntonuovo[0]);
			puntonuovo[1] = ((puntonuovo[1] > 1000.0) ? 1000.0 : puntonuovo[1]);
			puntonuovo[2] = ((puntonuovo[2] > 10.0) ? 10.0 : puntonuovo[2]);
			Calculate();
			return SumSqrRes;
		}
		/// <summary>
		/// Brackets a minimum along direzione with left &lt; middle &lt; right, then refines by
		/// parabolic interpolation; the final funz call leaves puntonuovo and gradiente at the
		/// chosen step.
		/// </summary>
		private void minalfapar()
		{
			bool done = false;
			double initialStep = step;
			int count = 0;
			double tolerance = 1E-05;
			double left = 0.0;
			double middle = step;
			double right;
			double valueLeft;
			double valueMiddle;
			double valueRight;
			do
			{
				count++;
				// Bracketing repeats with the first step divided by the attempt count while the
				// right value exceeds twice the middle one.
				step = initialStep / count;
				double first = funz(left);
				double second = funz(middle);
				// A falling first step is doubled forward while values keep falling; otherwise one
				// step back from 0 is tried.
				if (second <= first)
				{
					double next;
					do
					{
						step = 2.0 * step;
						next = funz(middle + step);
						if (next < second)
						{
							first = second;
							second = next;
							left = middle;
							middle += step;
						}
						else
						{
							done = true;
						}
					}
					while (!done);
					valueLeft = first;
					valueMiddle = second;
					valueRight = next;
					right = middle + step;
				}
				else
				{
					valueLeft = funz(left - step);
					valueMiddle = first;
					valueRight = second;
					right = middle;
					middle = left;
					left -= step;
				}
			}
			while (valueRight > 2.0 * valueMiddle);
			done = false;
			count = 0;
			double minimum;
			double valueMinimum;
			do
			{
				double midLeft = (middle + left) / 2.0;
				double midRight = (right + middle) / 2.0;
				double slopeLeft = (valueMiddle - valueLeft) / (middle - left);
				double slopeRight = (valueRight - valueMiddle) / (right - middle);
				if (slopeLeft != slopeRight)
				{
					// Zero of the line through the secant slopes at the midpoints; for (0, 4), (1,
					// 1), (3, 1) slopes -3 at 0.5 and 0 at 2 give 2.
					minimum = midRight * midLeft * (slopeRight / midRight - slopeLeft / midLeft) / (slopeRight - slopeLeft);
				}
				else
				{
					minimum = middle;
				}
				valueMinimum = funz(minimum);
				double numerator = right * right * (valueLeft - valueMiddle) + middle * middle * (valueRight - valueLeft) + left * left * (valueMiddle - valueRight);
				double denominator = right * (valueLeft - valueMiddle) + middle * (valueRight - valueLeft) + left * (valueMiddle - valueRight);
				double product = (left - middle) * (left - right) * (middle - right);
				double estimate;
				if (denominator != 0.0 && product != 0.0)
				{
					double quadratic = -denominator / product;
					double linear = numerator / product;
					double constant = valueLeft - left * left * quadratic - left * linear;
					double vertex = numerator / (2.0 * denominator);
					estimate = vertex * vertex * quadratic + vertex * linear + constant;
				}
				else
				{
					estimate = valueMinimum;
				}
				// Unless the vertex is within 1e-5 of middle, the far bracket end is dropped and
				// the vertex becomes middle.
				if (Math.Abs(minimum - middle) >= tolerance)
				{
					count++;
					if (minimum > middle)
					{
						left = middle;
						valueLeft = valueMiddle;
					}
					else
					{
						right = middle;
						valueRight = valueMiddle;
					}
					middle = minimum;
					valueMiddle = valueMinimum;
				}
				else
				{
					done = true;
				}
			}
			while (!done && count < maxIterations);
			// The lower of the last middle and last vertex is kept.
			if (valueMiddle < valueMinimum)
			{
				minimum = middle;
			}
			funz(minimum);
		}
	}
}
