// Stand-in for the game's sign-in service: not the service; it refuses every sign-in.
public static class SignIn
{
	/// <summary>Returns why the sign-in failed (null would mean signed in): here, always refused.</summary>
	public static string LogIn(string name, string password)
	{
		return "sign-in refused";
	}
}
