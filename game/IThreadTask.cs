/// <summary>
/// Base class whose DoThreadJob does nothing unless a subclass overrides it.
/// </summary>
public class IThreadTask
{
	public virtual void DoThreadJob() {}
}
