/// <summary>
/// The accelerator button, BrakeBt's twin: accel is 1 only during frames the button is held, else 0.
/// </summary>
public class AccelBt : BrakeBt
{
    public int accel { get { return brake; } }
}
