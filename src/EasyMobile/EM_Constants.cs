/*
 * Holds string identifiers for three leaderboards, declared in two separate classes, and for one
 * in-app product, all as const fields that C# copies into calling code at compile time, so callers
 * must be recompiled after any value changes.
 */
namespace EasyMobile
{
    public static class EM_GameServiceConstants
    {
        public const string Leaderboard_Leaderboatd_A = "Leaderboatd_A"; 
        public const string Leaderboard_Leaderboatd_C = "Leaderboatd_C"; 
        public const string Leaderboard_Leaderboatd_R = "Leaderboatd_R"; 
    }
	public static class EM_GameServicesConstants
	{
		public const string Leaderboard_Leaderboard_C = "Leaderboard_C"; 
		public const string Leaderboard_Leaderboard_R = "Leaderboard_R"; 
		public const string Leaderboard_Leaderboard_A = "Leaderboard_A"; 
	}
	/// <summary>
	/// Identifier of the ad removal purchase product.
	/// </summary>
	public static class EM_IAPConstants
    {       
    	public const string Product_AdRemove = "AdRemove";
    }
}
