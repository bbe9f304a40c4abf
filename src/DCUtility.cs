using System.Globalization;

/// <summary>
/// 공통 유틸리티.
/// </summary>
public class DCUtility
{
	/// <summary>
	/// Shortens with K, M and B: 12500 gives 12.5K with isDecimal and 12K without. The decimal is
	/// cut, not rounded, and numbers under 1000 stay whole.
	/// </summary>
	public static string intToSimple(int num, bool isDecimal)
	{
		double value = num;
		string unit = string.Empty;
		if (num >= 1000000000) {
			value = num / 1000000000.0;
			unit = "B";
		}
		else if (num >= 1000000) {
			value = num / 1000000.0;
			unit = "M";
		}
		else if (num >= 1000) {
			value = num / 1000.0;
			unit = "K";
		}
		
		if (isDecimal)
			return (System.Math.Floor(value * 10) / 10).ToString("0.#", CultureInfo.InvariantCulture) + unit;
		return System.Math.Floor(value).ToString(CultureInfo.InvariantCulture) + unit;
	}
	
	/// <summary>
	/// "a-b" holds a to b, "a-" a and up, "-b" up to b, and "a" only a.
	/// </summary>
	public static bool isRangeIn(string range, int num)
	{
		int dash = range.IndexOf('-');
		if (dash < 0)
			return int.Parse(range) == num;
		
		string from = range.Substring(0, dash).Trim();
		string to = range.Substring(dash + 1).Trim();
		if (from.Length > 0 && num < int.Parse(from))
			return false;
		if (to.Length > 0 && num > int.Parse(to))
			return false;
		return true;
	}
}
