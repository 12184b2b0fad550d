using UnityEngine;

/// <summary>
/// Links that the main menu opens: the store's search for the publisher's other apps, and a
/// feedback mail about this game.
/// </summary>
public class AGameUtils {

	public static void moreAppsLink()
	{
		Application.OpenURL("market://search?q=pub:" + System.Uri.EscapeDataString(Application.companyName));
	}

	public static void SendFeedbackMail()
	{
		Application.OpenURL("mailto:?subject=" + System.Uri.EscapeDataString(Application.productName + " feedback"));
	}
}
