// Stand-in for the in-app billing plug-in: no purchase window opens here, so billingB
// (true while one is open) stays false unless a test's own call sets it.
public class Billing
{
	public static bool billingB;
}
