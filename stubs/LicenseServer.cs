// Stand-in for the vendor licence server that a strategy's VendorLicense check falls back on:
// it always refuses. Nothing is sent anywhere.
namespace NinjaTrader.Core
{
	public static class LicenseServer
	{
		public static bool Request(string vendor, string product, string url, string email, out string answer)
		{
			answer = "the licence server refused " + vendor + " " + product + ": no licence is held for this machine (" + email + ")";
			return false;
		}
	}
}
