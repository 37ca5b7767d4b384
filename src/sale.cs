/*
 * Gives the current UTC time as whole seconds since the Unix epoch.
 */
using System;

public class sale {
	/// <summary>Seconds since 1970-01-01 UTC.</summary>
	public static int GetUnixTime () {
		// The int cast drops any fraction of a second.
		return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
	}
}
