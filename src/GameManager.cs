using System;

/// <summary>
/// 共通処理（乱数・確率・表示用の数値・時刻）
/// </summary>
public class GameManager
{
	private static Random random = new Random();

	/// <summary>
	/// 0 から max-1 までの乱数
	/// </summary>
	public static int GetRandom(int max)
	{
		return random.Next(max);
	}

	/// <summary>
	/// rate％の確率で true（100以上は必ず true）
	/// </summary>
	public static bool isRate(float rate)
	{
		return GetRandom(100) < rate;
	}

	/// <summary>
	/// 桁数に合わせて0埋めした文字列
	/// </summary>
	public static string ZeroNumber(int num, int digit)
	{
		return num.ToString("D" + digit);
	}

	/// <summary>
	/// 現在時刻
	/// </summary>
	public static DateTime GetNow()
	{
		return DateTime.Now;
	}
}
