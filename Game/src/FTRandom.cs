namespace FTLibrary.Command
{
	/// <summary>
	/// 随机数
	/// </summary>
	class FTRandom
	{
		private static System.Random s_Random = new System.Random();

		// 0 到 max-1 之间的随机数
		public static int Next(int max)
		{
			return s_Random.Next(max);
		}
	}
}
