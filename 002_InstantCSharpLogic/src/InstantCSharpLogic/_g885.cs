/// <summary>
/// Classifies an entry as a note, a warning or a task.
/// </summary>
internal enum _g885
{
    Note,
    Warning,
    Task
}
