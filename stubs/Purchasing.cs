// Plain stand-in for Unity IAP's product types (a billing service). Nothing here completes a purchase:
// only a test's own call makes a Product and hands it on.
namespace UnityEngine.Purchasing
{
	public class ProductDefinition { public string id; }

	public class Product
	{
		public ProductDefinition definition;
		public Product(string id) { definition = new ProductDefinition { id = id }; }
	}
}
