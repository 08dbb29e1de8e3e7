using EasyMobile;
using UnityEngine;

public static class ShareIntent
{
		// Hands the game's store page to the platform's share sheet.
		public static void shareApp ()
		{
				MobileNativeShare.ShareText ("https://play.google.com/store/apps/details?id=" + Application.identifier);
		}
}
