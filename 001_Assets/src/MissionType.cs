public class MissionType
{
	/// <summary>
	///  主线任务
	/// </summary>
	public const int Main = 0;

	/// <summary>
	/// 支线任务
	/// </summary>
	public const int Free = 1;

	/// <summary>
	/// 成长任务
	/// </summary>
	public const int Grow = 221;

	/// <summary>
	/// 日常任务
	/// </summary>
	public const int Daily = 222;

	/// <summary>
	/// Only Main gets its own label; every other value, including Grow and Daily, falls through to
	/// the side-quest name.
	/// </summary>
	public static string GetTypeName(int t)
	{
		switch (t)
		{
			case Main:
				return Lang.Get("主线");
			default:
				return Lang.Get("支线");
		}
	}
}
