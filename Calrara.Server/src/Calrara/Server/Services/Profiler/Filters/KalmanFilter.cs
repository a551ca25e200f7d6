using Calrara.Server.Services.Performance;
using Calrara.Server.Services.Profiler.Profiles;
using System;
using System.Collections.Generic;

namespace Calrara.Server.Services.Profiler.Filters
{
  /// <summary>
  /// Kalman filter of one traffic variable. The state is the deviation of the measure from the
  /// day-type profile (Alpha) and its trend (Beta), with transition [[1, A], [0, B]], process noise
  /// diag(DeviationAlpha, DeviationBeta) and measure noise DeviationMeasure (ProfilerParameters).
  /// </summary>
  class KalmanFilter
  {
    /// <summary>
    /// Recent measures averaged when a device has no stored profile.
    /// </summary>
    public static int NumAverageMeasures { get; set; }

    /// <summary>
    /// Steps predicted ahead of the profiled interval.
    /// </summary>
    public static int NumFuturePrevisions { get; set; }

    static KalmanFilter()
    {
      NumAverageMeasures = 4;
      NumFuturePrevisions = 3;
    }

    private readonly ProfilerParameters parameters;
    private readonly float oldProfile;
    private readonly int numberOfDays;
    private float[] futureProfiles = new float[0];

    public float Alpha { get; private set; }
    public float Beta { get; private set; }
    public float[,] P { get; private set; }

    /// <summary>
    /// Profile of this step after the run: the old profile averaged with the filtered value.
    /// </summary>
    public float NewProfile { get; private set; }

    /// <summary>
    /// Predictions of the next NumFuturePrevisions steps.
    /// </summary>
    public List<float> PredictionList { get; private set; }

    /// <summary>
    /// Starts from the stored state, or from zero deviation when state is null (first time).
    /// </summary>
    public KalmanFilter(ProfilerParameters parameters, float oldProfile, int numberOfDays, PrevisionParameters state)
    {
      this.parameters = parameters;
      this.oldProfile = oldProfile;
      this.numberOfDays = numberOfDays;
      NewProfile = oldProfile;
      PredictionList = new List<float>();
      P = new float[2, 2];
      if (state != null)
      {
        Alpha = state.Alpha;
        Beta = state.Beta;
        Array.Copy(state.Deviation, P, 4);
      }
      else
      {
        P[0, 0] = parameters.DeviationAlpha;
        P[1, 1] = parameters.DeviationBeta;
      }
    }

    /// <summary>
    /// Profile values of the next steps (from the stored day-type profile).
    /// </summary>
    public void SetFuturePredictions(int count, float[] values)
    {
      futureProfiles = new float[Math.Min(count, values.Length)];
      Array.Copy(values, futureProfiles, futureProfiles.Length);
    }

    /// <summary>
    /// One step: predict, correct with the measure (NaN: no measure), then predict ahead.
    /// Returns whether the measure was used.
    /// </summary>
    public bool Update(float measure)
    {
      float a = parameters.A, b = parameters.B;
      // Prediction: x = F x, P = F P F' + Q
      float alpha = Alpha + a * Beta;
      float beta = b * Beta;
      float p00 = P[0, 0] + a * (P[1, 0] + P[0, 1]) + a * a * P[1, 1] + parameters.DeviationAlpha;
      float p01 = b * (P[0, 1] + a * P[1, 1]);
      float p10 = b * (P[1, 0] + a * P[1, 1]);
      float p11 = b * b * P[1, 1] + parameters.DeviationBeta;

      bool used = !float.IsNaN(measure);
      if (used)
      {
        // Correction with H = [1 0] on the deviation from the profile.
        float s = p00 + parameters.DeviationMeasure;
        float k0 = s != 0 ? p00 / s : 0;
        float k1 = s != 0 ? p10 / s : 0;
        float residual = (measure - oldProfile) - alpha;
        alpha += k0 * residual;
        beta += k1 * residual;
        float n00 = (1 - k0) * p00, n01 = (1 - k0) * p01;
        p10 -= k1 * p00;
        p11 -= k1 * p01;
        p00 = n00;
        p01 = n01;
        float filtered = Math.Max(0, oldProfile + alpha);
        NewProfile = (oldProfile * numberOfDays + filtered) / (numberOfDays + 1);
      }

      Alpha = alpha;
      Beta = beta;
      P[0, 0] = p00; P[0, 1] = p01; P[1, 0] = p10; P[1, 1] = p11;

      PredictionList = new List<float>();
      for (int k = 0; k < NumFuturePrevisions; k++)
      {
        alpha += a * beta;
        beta *= b;
        float profile = k < futureProfiles.Length ? futureProfiles[k] : oldProfile;
        PredictionList.Add(Math.Max(0, profile + alpha));
      }
      return used;
    }
  }
}
