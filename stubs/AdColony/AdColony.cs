// Stand-in for the AdColony SDK: no video is ever available.
public static class AdColony
{
	public static bool IsVideoAvailable(string zoneId)
	{
		return false;
	}
}
