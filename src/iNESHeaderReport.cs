/*
 * Holds the version and platform text for a header report.
 */
using System;

namespace famiROM
{
	public class iNESHeaderReport
	{
		public string Version { get; set; }

		public string Platform { get; set; }
	}
}
