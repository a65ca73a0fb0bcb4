/// <summary>
/// Carries a finished race's time and level to the completion screen.
/// </summary>
public class CompletionDetails
{
	public float CompletionTime;
	public LevelType Level;
}
