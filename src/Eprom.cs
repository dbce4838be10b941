/*
 * Catalogues EPROM chip sizes, each pairing a capacity in bytes with a display label, and GetList
 * builds that catalogue in ascending size. Static helpers test whether a value is a power of two
 * and format byte counts as short labels.
 */
using System.Collections.Generic;

namespace famiROM {
    public class Eprom {

        public int ByteLength { get; set; }

        public string Label {
            get {
                // The text before the first space, so "27C256 (32K)" gives "27C256", and "none",
                // which has no space, is returned whole.
                int space = ExtendedLabel.IndexOf(' ');
                return space < 0 ? ExtendedLabel : ExtendedLabel.Substring(0, space);
            }
        }

        public string ExtendedLabel { get; set; }

        public bool Swap { get; set; }

        public Eprom() {
            Swap = false;
        }

	    public static List<Eprom> GetList(bool includeSwap = false) {
            var l = new List<Eprom>();
            // The zero-capacity entry comes first, then sizes double from 8K to 1M.
            l.Add(new Eprom { ByteLength = 0, ExtendedLabel = "none" });
            l.Add(new Eprom { ByteLength = 8192, ExtendedLabel = "2764 (8K)" });
            l.Add(new Eprom { ByteLength = 16384, ExtendedLabel = "27C128 (16K)" });
            l.Add(new Eprom { ByteLength = 32768, ExtendedLabel = "27C256 (32K)" });
            l.Add(new Eprom { ByteLength = 65536, ExtendedLabel = "27C512 (64K)" });
            l.Add(new Eprom { ByteLength = 131072, ExtendedLabel = "27C010 (128K)" });
            l.Add(new Eprom { ByteLength = 262144, ExtendedLabel = "27C020 (256K)" });
            l.Add(new Eprom { ByteLength = 524288, ExtendedLabel = "27C040 (512K)" });
            l.Add(new Eprom { ByteLength = 1048576, ExtendedLabel = "27C080 (1M)" });
            if (includeSwap) {
                // This has the same capacity as the plain 1M entry, and only Swap tells them
                // apart.
                l.Add(new Eprom { ByteLength = 1048576, ExtendedLabel = "27C080 (1M) swap", Swap = true });
            }

            return l;
		}

		static public bool IsPowerOfTwo(ulong x) {
			// Subtracting one flips the lowest set bit and every bit below it, so 8192 & 8191 is
			// 0; zero also returns true.
			return (x & (x - 1)) == 0;
		}

	    public static string ShortLabel(int bytes) {
		    if(bytes == 0) {
		    	return "0";
		    }
            if(bytes < 1024) {
                return string.Format("{0}B", bytes);
            }
            // Division truncates, so 1536 gives "1K" and 131072 gives "128K"; negative counts take
            // the "B" branch.
            if(bytes < 1048576) {
                return string.Format("{0}K", (bytes / 1024));
            }
            return string.Format("{0}M", (bytes / 1048576));
        }

		public override string ToString() {
			return this.Label;
		}

    }
}
