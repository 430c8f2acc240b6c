/// <summary>
/// Creates one shared T through its parameterless constructor on the first read of Inst.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T inst = null;

	public static T Inst
	{
		get
		{
			if (inst == null)
			{
				inst = new T();
			}
			return inst;
		}
	}
}
