
public class Utils {

	/// <summary>
	/// Sends one analytics event at once.
	/// </summary>
	public static void AnaliticsEvent (string category, string action, string label) {
		GoogleAnalytics.instance.Add (new GAEvent (category, action, label));
		GoogleAnalytics.instance.Dispatch ();
	}
}
