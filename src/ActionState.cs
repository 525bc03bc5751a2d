/// <summary>
/// Four states of an action: not running, running, paused and complete.
/// </summary>
public enum ActionState
{
	ActionNotRunning,
	ActionRun,
	ActionPause,
	ActionComplete
}
