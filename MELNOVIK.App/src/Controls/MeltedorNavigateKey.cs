namespace MELNOVIK.Controls
{
	/// <summary>
	/// Values follow declaration order, so add new keys at the end to keep the existing numbers.
	/// </summary>
	public enum MeltedorNavigateKey
	{
		Login,
		Registration,
		Logout,
		PasswordLogout, // Used when user was logged in and then its password becomes invalid.
		RegistrationLogout, // Forces registration after being logged out.
		OpenMenu,
		PayPlusDeposit,
		PayPlusWithdrawl,
		RegisterAccountNumber,
		Url,
		OpenContests,
		OpenRateMyApp,
		NotAuthorized,
		AutoLogin,
		RegistrationSuccess,
	};
}
