// Stand-in for Prime31 Google IAB: a purchase as the billing events report it.
namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;

		public GooglePurchase(string productId)
		{
			this.productId = productId;
		}
	}
}
