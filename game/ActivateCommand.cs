/// <summary>
/// A Command subtype that declares no members, so all its behavior comes from Command.
/// </summary>
public class ActivateCommand : Command
{
}
