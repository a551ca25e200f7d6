 
/// <summary>
/// Three public integer tallies that callers update directly and that Reset zeroes together.
/// </summary>
public class TestCounter
{
    /// <summary>
    /// Test var counter
    /// </summary>
    public int Counter = 0;
    public int Feedbacks = 0;
    public int TotalTime = 0;

    public void Reset()
    {
        Counter = 0;
        TotalTime = 0;
        Feedbacks = 0;
    }
}
