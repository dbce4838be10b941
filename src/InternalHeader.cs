/*
 * Reads a 32-byte record copied from the end of a PRG image and exposes its fields: a 16-byte
 * title area, big-endian PRG and CHR checksums with byte-swapped readings, packed size nibbles,
 * mapper, title length, maker and a one-byte header checksum. Getters index the private copy
 * directly, so every offset below is relative to the start of that copy. Print and Report turn the
 * record into text, and the Calculate methods recompute checksums for comparison with the stored
 * ones.
 */
using System;
using System.Text;

namespace famiROM
{
	public class InternalHeader
	{
		/// <summary>
		/// Both constructors allocate exactly HEADER_SIZE bytes, so getters can index fixed offsets
		/// without bounds checks.
		/// </summary>
		private byte[] _data;

		public const int HEADER_SIZE = 32;

		public InternalHeader()
		{
			_data = new byte[HEADER_SIZE];
		}

		public InternalHeader(byte[] buffer)
		{
			_data = new byte[HEADER_SIZE];
			// Takes the last 32 bytes of the buffer; a buffer shorter than 32 bytes gives a
			// negative source index and Array.Copy throws.
			Array.Copy(buffer, buffer.Length - HEADER_SIZE, _data, 0, HEADER_SIZE);
		}

		public string RawTitle
		{
			get
			{
				StringBuilder text = new StringBuilder();
				// Shows all 16 title bytes, with each non-printable byte replaced by a dot.
				for (int i = 0; i < 16; i++)
				{
					byte b = _data[i];
					char tmp = '.';
					if (IsPrintable(b))
					{
						tmp = (char)b;
					}
					text.Append(tmp);
				}

				return text.ToString();
			}
		}

		public string IndicatedTitle
		{
			get
			{
				// The stored length byte is one less than the title length, so 0 to 255 becomes 1
				// to 256; anything over 16 cannot fit and yields an empty string.
				if (RealTitleLength < 0 || RealTitleLength > 16)
				{
					return string.Empty;
				}

				// The title is right-aligned in the 16-byte area: a length byte of 4 gives 5
				// characters, read from index 11 to 15.
				int start = 16 - RealTitleLength;
				StringBuilder text = new StringBuilder();
				for (int i = start; i < 16; i++)
				{
					byte b = _data[i];
					char tmp = '.';
					if (IsPrintable(b))
					{
						tmp = (char)b;
					}
					text.Append(tmp);
				}

				return text.ToString();
			}
		}

		public int PRGChecksumProper
		{
			// Big-endian: bytes 0x12, 0x34 give 0x1234, while the swapped variant reads the same
			// pair as 0x3412.
			get { return _data[16] * 256 + _data[17]; }
		}

		public int PRGChecksumByteSwapped
		{
			get { return (_data[17] * 256) + _data[16]; }
		}

		public int CHRChecksumProper
		{
			get { return (_data[18] * 256) + _data[19]; }
		}

		public int CHRChecksumByteSwapped
		{
			get { return (_data[19] * 256) + _data[18]; }
		}

		public int UnknownUnusedCartSize
		{
			get { return _data[20]; }
		}

		public int PrgSize
		{
			// Byte 20 packs the PRG size in bits 4 to 6 and the CHR size in the low nibble: 0x35
			// gives PRG 3 and CHR 5, and bit 7 is masked off.
			get { return 7 & (_data[20] >> 4); }
		}

		public int ChrSize
		{
			get { return (_data[20] & 0x0f); }
		}

		public int Mapper
		{
			get { return _data[21]; }
		}

		public int Unknown2
		{
			get { return _data[22]; }
		}

		public int TitleLength
		{
			get { return _data[23]; }
		}

		public int RealTitleLength
		{
			get { return TitleLength + 1; }
		}

		public int Maker
		{
			get { return _data[24]; }
		}

		public int HeaderChecksum
		{
			get { return _data[25]; }
		}

		public byte CalculateHeaderChecksum()
		{
			// Sums bytes 18 to 24 and returns the value that makes that sum plus byte 25 a
			// multiple of 256: a sum of 0x130 gives (byte)(-48) = 0xD0, and 0x30 + 0xD0 = 0x100.
			int sum = 0;
			for (int i = 18; i <= 24; i++)
			{
				sum = sum + _data[i];
			}
			return (byte)(256 - sum);
		}

		public int CalculatePrgChecksum(byte[] prgData)
		{
				int sum = 0;
				int start = 0;
				int length = prgData.Length;
				for (int i = start; i < length; i++)
				{
					sum += prgData[i];
				}

				// The stored PRG checksum sits at offsets 16 and 17 of the record, which are the
				// 16th and 15th bytes from the end of the PRG, so those bytes are left out of
				// their own sum.
				sum -= prgData[length - 16];
				sum -= prgData[length - 15];

				// The sum is never negative here, so the modulo keeps the low 16 bits for
				// comparison with PRGChecksumProper.
				return sum % 65536;
		}

		public string PrgChecksumReport(byte[] prgData)
		{
			var sb = new StringBuilder();    
			  // Index 1 prints the PRG length in KB and index 0 the checksum over the whole image.
			  sb.AppendFormat("full ({1}): {0:X4}\n", this.CalculatePrgChecksum(prgData), prgData.Length / 1024);

			  // A PRG of only 16 KB is its own last 32 KB.
			  var bank = new byte[Math.Min(32 * 1024, prgData.Length)];
			  Array.Copy(prgData, prgData.Length - bank.Length, bank, 0, bank.Length);
			  sb.AppendFormat("32K: {0:X4}\n", this.CalculatePrgChecksum(bank));

			  // Requires at least 16 KB of PRG; a shorter array makes the copy's source index
			  // negative and Array.Copy throws.
			  bank = new byte[16 * 1024];
			  Array.Copy(prgData, prgData.Length - bank.Length, bank, 0, bank.Length);
			  sb.AppendFormat("last 16: {0:X4}\n", this.CalculatePrgChecksum(bank));

			return sb.ToString();
		}

		private bool IsPrintable(byte b) { return (32 <= b && b <= 126); }

		public string Print()
		{
			StringBuilder text = new StringBuilder();
			StringBuilder line1 = new StringBuilder();
			StringBuilder line2 = new StringBuilder();

			// Produces two lines, one per 16 bytes, each holding hex pairs followed by the
			// printable characters.
			for (int c = 0; c < _data.Length; c++)
			{
				// Flushes the first row before the second one starts; the last row is flushed
				// after the loop.
				if (c == 16)
				{
					text.Append(line1);
					text.Append(' ');
					text.Append(line2);
					text.AppendLine();
					line1 = new StringBuilder();
					line2 = new StringBuilder();
				}
				byte b = _data[c];
				char tmp = '.';
				if (IsPrintable(b))
				{
					tmp = (char)b;
				}

				line1.Append(b.ToString("X2"));
				line1.Append(' ');
				line2.Append(tmp);
			}
			text.Append(line1);
			text.Append(' ');
			text.Append(line2);
			return text.ToString();
		}

		public string Report()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("raw title: {0}", RawTitle);
			sb.AppendLine();
			sb.AppendFormat("title: {0}", IndicatedTitle);
			sb.AppendLine();
			sb.AppendFormat("prg chksum: {0:X4}", PRGChecksumProper);
			sb.AppendLine();
			sb.AppendFormat("chr chksum: {0:X4}", CHRChecksumProper);
			sb.AppendLine();
			sb.AppendFormat("prg: {0:x2}", PrgSize);
			sb.AppendLine();
			sb.AppendFormat("chr: {0:x2}", ChrSize);
			sb.AppendLine();
			sb.AppendFormat("mapper: {0}", Mapper);
			sb.AppendLine();
			sb.AppendFormat("maker: {0}", Maker);
			sb.AppendLine();
			sb.AppendFormat("header checksum: {0:X2}", HeaderChecksum);
			sb.AppendLine();
			sb.AppendFormat("calc header checksum: {0:X2}", CalculateHeaderChecksum());
			sb.AppendLine();
			return sb.ToString();                        
		}
	}
}
