/*
 * Extends iNESHeader for the 1.0 layout, exposing header byte 8 and flag bytes 9 and 10 as typed
 * properties that each rewrite only their own bits. PRG RAM is stored in 8K units and converted to
 * bytes on access. RunForeignContentCheck inspects raw bytes 7 to 15 and sets HasForeignContent,
 * which Report turns into a warning and ExtendedBytesReport reads.
 */
using System;
using System.Text;

namespace famiROM {
    public class iNESHeader10 : iNESHeader {
        public int PRGRamUnits {
            get { return header8; }
            set {
                // Only 0 to 255 units are accepted; anything else throws rather than wrapping.
                if(value > 0xff || value < 0) {
                    throw new ArgumentOutOfRangeException("PRGRamUnits", "value out of range for PRG RAM units: " + value);
                }
                header8 = (byte)(value & 0xff);
            }
        }
        public Flags9TvSystemType Flags9TvSystem {
            get { return (Flags9TvSystemType)(Flags9 & 1); }
            set {
                var v = (int)value;
                if ((v > 1) || (v < 0)) {
                    throw new ArgumentOutOfRangeException("Flags9TvSystem", "value out of range for flags 9 tv system: " + v);
                }
                int b0 = 1 & v;

                // Mask 0xFE clears bit 0, so the TV system is written without disturbing the other
                // flag 9 bits.
                int j = Convert.ToInt32("11111110", 2);
                int k = Flags9 & j;
                Flags9 = (byte)(k | b0);
            }
        }

        public enum Flags9TvSystemType {
            NTSC = 0,
            PAL = 1
        };

        public enum Flags10TvSystemType {
            NTSC = 0,
            PAL = 2,
            DUAL = 1
        };

        public Flags10TvSystemType Flags10TvSystem {
            get {
                // Bit 0 set reads as DUAL, so raw 1 and 3 both report DUAL; otherwise the low bits
                // give 0 or 2.
                if((this.Flags10 & 1) == 1) {
                    return Flags10TvSystemType.DUAL;
                }
                return (Flags10TvSystemType)(this.Flags10 & 3);
            }
            set {
                int v = (int)value;

                if ((v > 3) || (v < 0)) {
                    throw new ArgumentOutOfRangeException("Flags10TvSystem", "value out of range for flags 10 tv system: " + v);
                }
                // Both low bits are written through mask 0xFC, leaving bits 2 to 7 unchanged.
                int b10 = 3 & v;

                int j = Convert.ToInt32("11111100", 2);
                int k = Flags10 & j;
                Flags10 = (byte)(k | b10);
            }
        }


        public bool Flags10SRAMat6000notPresent {
            get {
                // Bit 4 of flags 10; the setter clears it with 0xEF before setting the new value.
                return ((16 & Flags10) != 0);
            }
            set {
                int b4 = value ? 16 : 0;
                int j = Convert.ToInt32("11101111", 2);
                int k = Flags10 & j;
                Flags10 = (byte)(k | b4);
            }
        }

        public bool Flags10HasBusConflicts {
            get {
                return ((32 & Flags10) != 0);
            }
            set {
                int b5 = value ? 32 : 0;
                int j = Convert.ToInt32("11011111", 2);
                int k = Flags10 & j;
                Flags10 = (byte)(k | b5);
            }
        }

        public override int PrgRamByteCount {
            get {
                // One unit is 8K, so 2 units report 16384 bytes.
                return PRGRamUnits * 8 * 1024;
            }
            set {
                if(value < 0) {
                    throw new ArgumentOutOfRangeException("PRG ram can't be negative");
                }
                var size = 8 * 1024;
                int units = value / size;
                // 24576 gives 3 units, while 10000 truncates to 1 unit, 8192 differs, and it
                // throws. Counts above 255 units throw in PRGRamUnits.
                if (units * size != value) {
                    throw new ArgumentOutOfRangeException(String.Format("invalid byte count for PRG ram: {0}. must be multiple of 8K.", value));
                }
                PRGRamUnits = units;
            }
        }

        public iNESHeader10(byte[] buffer = null) : base(buffer) {
            // Only a header built without a buffer is stamped as version 1.0.
            if(buffer == null) {
                Version = VERSION10;
            }
        }

        public override string RunForeignContentCheck() {


            // When the nine ASCII bytes from offset 7 match the marker, the check returns early
            // without inspecting bytes 11 to 15.
            if(string.Equals(System.Text.Encoding.ASCII.GetString(this._rawdata, 7, 9), "DiskDude!")) {
                HasForeignContent = true;
                return "DiskDude! found in header";
            }
            var sb = new StringBuilder();
            sb.Append("data in bytes 11-15, potential problems ");
            sb.AppendLine();

            for(int i = 11; i <= 15; i++) {
                // Any non-zero byte flags foreign content, yet all five are listed in unpadded
                // hex. The flag is set here but never cleared.
                if(this._rawdata[i] != 0) {
                    this.HasForeignContent = true;
                }
                sb.Append("0x");
                sb.Append(this._rawdata[i].ToString("X"));
                sb.Append(" ");
            }
            if(this.HasForeignContent) {
                return sb.ToString();
            }
			return null;
		}

		  public override string Report() {
            var sb = new StringBuilder();
            sb.Append(base.Report());
            var s = RunForeignContentCheck();
			if(s != null) {
                sb.AppendLine("*** warning ***");
                sb.AppendLine(s);
			}

            return sb.ToString();
		}

		internal override string ExtendedBytesReport() {
			var sb = new StringBuilder();


			// Flag 9 is described only when it is 0 or 1, so that only the TV bit can be set.
			if(Flags9 <= 1) {
                sb.AppendFormat("TV system: {0}", Flags9TvSystem);
                sb.AppendLine();
			}
			// Flags 10 is described only when it is non-zero and no foreign content has been
			// flagged, so the output depends on whether the check has already run.
			if(Flags10 != 0 && !HasForeignContent) {
	            var sram = Flags10SRAMat6000notPresent ? "not present" : "present";
    	        var bc   = Flags10HasBusConflicts ? "yes" : "no";
				sb.AppendLine(string.Format("TV system: {0}", Flags10TvSystem));
				sb.AppendLine(string.Format("  PRG RAM: {0}", sram));
				sb.AppendLine(string.Format("conflicts: {0}", bc));
			}
	        // Trim drops the trailing line break.
	        return sb.ToString().Trim();
		}
    }
}
