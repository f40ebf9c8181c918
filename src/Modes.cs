/// <summary>
/// Whether a pause button pauses or resumes; an unset mode is PAUSE.
/// </summary>
public enum Modes { PAUSE, RESUME }
