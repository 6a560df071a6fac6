/// <summary>
/// The in-game calendar: a day count as year, month and day (12 months of 30 days, all counted from 1).
/// </summary>
public class gameDate
{
	public int year;
	public int month;
	public int day;

	public gameDate(int days)
	{
		set(days);
	}

	public void set(int days)
	{
		year = days / 360 + 1;
		month = days % 360 / 30 + 1;
		day = days % 30 + 1;
	}
}
