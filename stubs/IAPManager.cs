// Stand-in for the billing service: the store answers unpaid. Nothing in the program sets these;
// only a test sets them, to play a completed purchase.
namespace AllInOneWordGame
{
    public class IAPManager
    {
        public static bool isPackBought = false;
        public static string inAppId = string.Empty;
    }
}
