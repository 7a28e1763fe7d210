/*
 * Turns command-line tokens into a case-insensitive switch dictionary: "/file:a.xml" gives file =
 * "a.xml", "-out" gives out = "", and quotes are trimmed from values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
	public class Arguments : StringDictionary
	{
		public Arguments(string[] args)
		{
			string switchName = null;
			char[] quotes = new char[]
			{
				'"',
				'\''
			};
			foreach (string input in args)
			{
				Match match = nameValueRegex.Match(input);
				// A token that is not a switch overwrites the last switch's value, so "-out" then
				// "c:\x" gives out = "c:\x"; StringDictionary.Add throws if a switch name repeats.
				if (!match.Success)
				{
					if (switchName != null)
					{
						base[switchName] = input.Trim(quotes);
					}
				}
				else
				{
					switchName = match.Groups["name"].Value;
					base.Add(switchName, match.Groups["value"].Value.Trim(quotes));
				}
			}
		}

		private static Regex nameValueRegex = new Regex("^([/-]|--){1}(?<name>\\w+)([:=])?(?<value>.+)?$", RegexOptions.Compiled);
	}
}
