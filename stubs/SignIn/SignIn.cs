// Stand-in for the game's sign-in service: not the service; it records the latest sign-in asked
// for and refuses every sign-in.
public static class SignIn
{
	/// <summary>The name and password of the latest sign-in asked for.</summary>
	public static string LastName, LastPassword;

	/// <summary>Returns why the sign-in failed (null would mean signed in): here, always refused.</summary>
	public static string LogIn(string name, string password)
	{
		LastName = name;
		LastPassword = password;
		return "sign-in refused";
	}
}
