// Stand-in for Google Mobile Ads: the ad request, its builder, banner size and position.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();

		public override string ToString()
		{
			return "SmartBanner";
		}
	}

	public enum AdPosition
	{
		Bottom
	}
}
