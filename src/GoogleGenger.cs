/// <summary>
/// Gender codes: female 0, male 1, unknown 2; the default value is female.
/// </summary>
public enum GoogleGenger
{
	Unknown = 2,
	Male = 1,
	Female = 0
}
