namespace Velberex.StringValidation
{
	/// <summary>
	/// Shared policies reject null, then empty, before the filename check.
	/// </summary>
	public static class CommonValidators
	{
		/// <summary>
		/// allowPeriod true, allowUnprintableCharacters true: the printable-ASCII check is skipped,
		/// invalid filename characters are still rejected.
		/// </summary>
		public static StringPolicy UnicodeFilenameValidator { get; private set; } = new StringPolicy(new IsNotNullValidator(), new IsNotEmptyValidator(), new FilenameValidator(true, true));
		public static StringPolicy FilenameValidator { get; private set; } = new StringPolicy(new IsNotNullValidator(), new IsNotEmptyValidator(), new FilenameValidator(true, false));
		/// <summary>
		/// Periods are rejected here, so names like "a.txt" fail.
		/// </summary>
		public static StringPolicy NoPeriodsFilenameValidator { get; private set; } = new StringPolicy(new IsNotNullValidator(), new IsNotEmptyValidator(), new FilenameValidator(false, true));
    }
}
