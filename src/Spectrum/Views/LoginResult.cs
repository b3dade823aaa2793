/*
 * Lists the possible outcomes of a login attempt, numbered explicitly from 0 to 5.
 */
namespace Spectrum.Views
{
	public enum LoginResult
	{
		Error = 0,
		LoginFailed = 1,
		Success = 2,
		LockedOut = 3,
		EmailNotConfirmed = 4,
		RequiresTFA = 5
	}
}
