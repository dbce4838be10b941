/*
 * Loads an iNES or NES 2.0 image from disk, slices it into header, optional trainer, PRG, CHR and
 * trailing extras, and writes those pieces out as separate binaries sized for EPROMs. LoadRom must
 * run before Report, GuessBoard or Split, since it fills the byte arrays, CRC strings and offsets
 * those methods read. Offsets are walked in file order with a single running position, and each
 * trailing region is recorded only when the remaining length fits it. Trailing data is classified
 * as NES 2.0 extra chip data, PlayChoice INST ROM and PROM, or an embedded title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;

namespace famiROM
{
	public class iNES : ROM
	{
		public static readonly byte[] IDENTIFIER = new byte[] { 0x4e, 0x45, 0x53, 0x1A };
		public override string Filename { get; set; }

		public bool IsNew { get; set; }
		public iNESHeader Header { get; set; }
		public byte[] PRGrom { get; set; }
		public byte[] CHRrom { get; set; }
		public byte[] TrainerRom { get; set; }
		public List<Bin> MiscRoms { get; set; }
		public byte[] EmbeddedTitleData { get; set; }

		public const int HEADER_LENGTH = 16;
		public const int TRAINER_LENGTH = 512;
		public const int PC10HINT_LENGTH = 8192;
		public const int TITLE_LENGTH = 128;

		/// <summary>
		/// Each start offset stays -1 when its region is absent; LoadRom copies out only the
		/// regions whose start was set.
		/// </summary>
		private long _trainerStart = -1, _prgStart = -1, _chrStart = -1, _pc10HintStart = -1, _titleStart = -1;
		private int _pc10HintLen = 0;
		/// <summary>
		/// Set by LoadRom: the CRC32 of the whole file and of everything after the 16-byte header.
		/// </summary>
		private string _crc, _dataCrc;

		#region ROM implementation

		public override ROMFormat Format { get { return ROMFormat.iNES; } }

		public override int PRGbyteCount
		{
			get { return Header.PRGbyteCount; }
		}

		public override int CHRbyteCount
		{
			get { return Header.CHRbyteCount; }
		}
		#endregion

		public string EmbeddedTitle
		{
			get
			{
				string title = null;
				if (EmbeddedTitleData != null && EmbeddedTitleData.Length > 0)
				{
					title = Encoding.ASCII.GetString(EmbeddedTitleData);
				}

				// Decodes as ASCII and drops trailing NUL padding; returns null when no title data
				// was loaded.
				return title == null ? null : title.TrimEnd('\0');
			}
		}

		public iNES(string version)
		{
			iNESHeader.FormatIDOption formatID;
			// Only the exact strings 1.0 and 2.0 are accepted; any other text throws.
			if (version == "1.0") formatID = iNESHeader.FormatIDOption.iNES;
			else if (version == "2.0") formatID = iNESHeader.FormatIDOption.NES2;
			else throw new ArgumentException("unknown iNES version specified", "version");
			Initialize(formatID);
		}

		public iNES(iNESHeader.FormatIDOption? formatID = null)
		{
			Initialize(formatID);
		}

		private void Initialize(iNESHeader.FormatIDOption? formatID)
		{
			IsNew = true;
			MiscRoms = new List<Bin>();

			if (formatID == null)
			{
				Header = new iNESHeader();
			}
			else
			{
				switch (formatID)
				{
					case iNESHeader.FormatIDOption.iNES: Header = new iNESHeader10(); break;
					case iNESHeader.FormatIDOption.NES2: Header = new iNESHeader20(); break;
					default: throw new ArgumentException("unknown format specified");
				}
			}
		}

		public override void LoadRom(string rompath)
		{
			Filename = rompath;
			IsNew = false;

			byte[] fileContent;

			// FileContent keeps the raw bytes on the base class.
			fileContent = File.ReadAllBytes(rompath); FileContent = fileContent;
			if (fileContent.Length < HEADER_LENGTH) throw new ArgumentException("file too short.");
			if (!Validate(fileContent)) throw new ArgumentException("invalid header - no iNES signature");

			_crc = Crc32.ToString(fileContent);
			_dataCrc = CalcDataCrc(fileContent);
			Header = iNESHeader.Load(fileContent);

			// Regions follow in file order: the 16-byte header, a 512-byte trainer when flagged,
			// PRG, then CHR. For a trained ROM with 32 KB PRG and 8 KB CHR, PRG starts at 528, CHR
			// at 33296, and pos ends at 41488.
			long pos = HEADER_LENGTH;
			if (Header.IsTrained)
			{
				_trainerStart = pos;
				pos += TRAINER_LENGTH;
			}

			_prgStart = pos;
			pos += Header.PRGbyteCount;

			_chrStart = pos;
			pos += Header.CHRbyteCount;
			// Rejects headers whose PRG and CHR sizes run past the end of the file, before any
			// copy can read out of range.
			if (pos > fileContent.Length)
			{
				throw new Exception(string.Format("Bad header, values exceed data available. \r\nSpecified bytes:\r\n    PRG: {0}\r\n    CHR: {1}", PRGbyteCount, CHRbyteCount));
			}

			var headerV2 = Header as iNESHeader20;

			// check for additinal data
			if (fileContent.Length > pos)
			{
				// check for playchoice instrom/prom.
				if ((Header.FormatID == iNESHeader.FormatIDOption.NES2) &&
					(headerV2.Mapper == 355 || (headerV2.Mapper == 86 && headerV2.Submapper == 1)))
				{
					// usa banana game has extra data, treat it like a PC10.
					_pc10HintLen = (int)(fileContent.Length - pos);
					// Everything left belongs to this block, and moving pos to the end also stops
					// the title check below from matching.
					_pc10HintStart = pos;
					pos = fileContent.Length;
				}

				// PlayChoice boards can have instrom/prom, audit header flags
				if ((_pc10HintStart == -1) && (Header.Platform == iNESHeader.PlatformOption.Playchoice10))
				{
					// The 8 KB INST ROM is taken only when the whole block is present.
					if (fileContent.Length >= pos + PC10HINT_LENGTH)
					{
						_pc10HintLen = PC10HINT_LENGTH;
						_pc10HintStart = pos;
						pos += PC10HINT_LENGTH;
					}

					// The 32 PROM bytes are accepted only when they are exactly the rest of the
					// file, so trailing title data would prevent it.
					if (_pc10HintStart != -1 && (fileContent.Length == pos + 32))
					{
						_pc10HintLen += 32;
						pos += 32;
					}
				}

				// common title length of 127
				if (new[] { TITLE_LENGTH, 127 }.Contains((int)(fileContent.Length - pos)))
				{
					// A remainder of 128 or 127 bytes is treated as the title: with a 41616-byte
					// file and pos at 41488, 128 bytes remain.
					_titleStart = pos;
					pos = fileContent.Length;
				}
			}

			// extract rom data
			if (_trainerStart != -1)
			{
				TrainerRom = new byte[TRAINER_LENGTH];
				for (int ti = 0; ti < TRAINER_LENGTH; ti++) { TrainerRom[ti] = fileContent[ti + _trainerStart]; }
			}

			if (_prgStart != -1)
			{
				PRGrom = new byte[Header.PRGbyteCount];
				for (int i = 0; i < PRGrom.Length; i++) { PRGrom[i] = fileContent[i + _prgStart]; }
			}

			if (_chrStart != -1)
			{
				CHRrom = new byte[Header.CHRbyteCount];
				for (int i = 0; i < CHRrom.Length; i++) { CHRrom[i] = fileContent[i + _chrStart]; }
			}

			if (_pc10HintStart != -1)
			{
				if (Header.Platform == iNESHeader.PlatformOption.Playchoice10)
				{
					byte[] instRom = new byte[PC10HINT_LENGTH];
					Array.Copy(fileContent, _pc10HintStart, instRom, 0, instRom.Length);
					MiscRoms.Add(new Bin() { Data = instRom, FileName = "INST ROM" });

					// A hint length over 8192 means the 32 PROM bytes were accepted above; they
					// are split into two 16-byte halves.
					if (_pc10HintLen > PC10HINT_LENGTH)
					{
						byte[] promRom = new byte[16];
						Array.Copy(fileContent, _pc10HintStart + PC10HINT_LENGTH, promRom, 0, promRom.Length);
						MiscRoms.Add(new Bin() { Data = promRom, FileName = "PROM Data" });

						byte[] counterRom = new byte[16];
						Array.Copy(fileContent, _pc10HintStart + PC10HINT_LENGTH + 16, counterRom, 0, counterRom.Length);
						MiscRoms.Add(new Bin() { Data = counterRom, FileName = "PROM CounterOut " });
					}

				}
				else
				{
					// This path is reached only from the NES 2.0 branch above, so headerV2 is set;
					// mapper 355 data is named for the PIC chip, and anything else is named as
					// speech data.
					byte[] data = new byte[_pc10HintLen];
					Array.Copy(fileContent, _pc10HintStart, data, 0, data.Length);
					string fileName = headerV2.Mapper == 355 ? "PIC16C54" : "SPEECH";
					MiscRoms.Add(new Bin() { Data = data, FileName = fileName });
				}
			}

			if (_titleStart != -1)
			{
				var titleSize = fileContent.Length - _titleStart;
				EmbeddedTitleData = new byte[titleSize];
				Array.Copy(fileContent, _titleStart, EmbeddedTitleData, 0, titleSize);
			}

			if (PRGrom != null)
			{
				// Reads the internal header from the last 32 bytes of PRG; a PRG under 32 bytes
				// makes this throw.
				Internal = new InternalHeader(PRGrom);
			}
		}

		private string CalcDataCrc(byte[] buffer)
		{
			// Leaves out the 16-byte header so the CRC covers only ROM content; LoadRom's length
			// check guarantees at least 16 bytes.
			byte[] onlyData = new byte[buffer.Length - HEADER_LENGTH];
			Array.Copy(buffer, HEADER_LENGTH, onlyData, 0, onlyData.Length);
			return Crc32.ToString(onlyData);
		}

		public override string Report()
		{
			StringBuilder text = new StringBuilder();
			// filename
			text.AppendFormat("{0}", Path.GetFileName(Filename));
			text.AppendLine();

			// ines header
			text.Append(Header.Report());

			// board
			var boardReport = GuessBoard();
			if (!string.IsNullOrEmpty(boardReport))
			{
				text.AppendFormat("boards: ({0})", boardReport);
				text.AppendLine();
			}

			string title = EmbeddedTitle;
			if (title != null)
			{
				text.AppendFormat("embedded title:\n{0}", title);
				text.AppendLine();
			}

			// crc32
			text.AppendLine("CRC32 ");
			// Labels are right-aligned to 11 characters so the CRC values line up.
			int pad = 11;
			text.Append("prg: ".PadLeft(pad));
			text.Append(Crc32.ToString(PRGrom));
			text.AppendLine();

			// The CHR CRC is listed only when the ROM carries CHR ROM.
			if (CHRbyteCount > 0)
			{
				text.Append("chr: ".PadLeft(pad));
				text.Append(Crc32.ToString(CHRrom));
				text.AppendLine();
			}

			text.Append("data: ".PadLeft(pad));
			text.AppendLine(_dataCrc);

			text.Append("file: ".PadLeft(pad));
			text.Append(_crc);
			text.AppendLine();

			return text.ToString();
		}

		public string GuessBoard()
		{
			// Matching is done only for headers that report version 1.0.
			if (Header.Version != "1.0")
			{
				return "version not supported for guessing";
			}

			string mapperBoard = PCB.LookupMapper(Header.Mapper);
			List<PCB> all = PCB.GetAll();
			int headerMapper = Header.Mapper;
			int prgRomKB = Header.PRGbyteCount / 1024;
			int chrRomKB = Header.CHRbyteCount / 1024;
			bool isChrRam = this.CHRbyteCount == 0;
			bool isSram = Header.IsBatteryBackup;
			int prgRamKB = ((iNESHeader10)Header).PrgRamByteCount / 1024;

			// A battery-backed board with no PRG RAM size given is assumed to have 8 KB.
			if (prgRamKB == 0 && isSram)
				prgRamKB = 8;

			// A board matches when it uses the same mapper, allows a battery if one is flagged,
			// and its largest PRG ROM, CHR ROM or CHR RAM, and PRG RAM options cover what the
			// header asks for; all sizes are compared in KB.
			List<PCB> exactMatches = all.FindAll(delegate (PCB item)
			{
				var mapper = item.iNESMapper == headerMapper;
				if (!mapper) return false;

				if (isSram && !item.AllowsBattery) return false;

				if (!(item.PRGRom.Length > 0 && item.PRGRom.Max() >= prgRomKB))
					return false;

				// With no CHR ROM the board must offer CHR RAM; otherwise its largest CHR ROM must
				// be at least the image's size.
				if (isChrRam)
				{
					if (item.CHRRam.Length == 0) return false;
				}
				else if (!(item.CHRRom.Length > 0 && item.CHRRom.Max() >= chrRomKB))
				{
					return false;
				}

				if (prgRamKB > 0)
				{
					if (!(item.PRGRam.Length > 0 && item.PRGRam.Max() >= prgRamKB))
						return false;
				}

				return true;
			});

			StringBuilder boardStr = new StringBuilder();
			boardStr.Append(mapperBoard);

			if (exactMatches.Count > 0)
			{
				boardStr.Append(" [");
				for (int i = 0; i < exactMatches.Count; i++)
				{
					boardStr.Append(exactMatches[i].Board);
					boardStr.Append(", ");
				}
				// Drops the trailing separator, so two matches give the mapper board followed by
				// [A, B].
				boardStr.Remove(boardStr.Length - 2, 2);
				boardStr.Append("]");
			}

			return boardStr.ToString();
		}

		public override bool Split(Eprom prgItem, Eprom chrItem, bool outputExtras = true)
		{
			// Needs a loaded ROM, and LoadRom always allocates CHRrom, possibly empty; chrItem may
			// be null only when there is no CHR data.
			if (this.PRGrom == null) throw new ArgumentException("prg position not set");
			if (this.CHRrom == null) throw new ArgumentException("chr position not set");
			if (prgItem == null) throw new ArgumentException("prgItem");
			if (chrItem == null && this.CHRbyteCount > 0) throw new ArgumentException("chrItem");

			// Output files go beside the source ROM, named from its base name plus region and
			// EPROM suffixes and joined with backslashes.
			string saveNoExt = Path.GetFileNameWithoutExtension(this.Filename);
			string dir = Path.GetDirectoryName(this.Filename);

			#region extras
			if (outputExtras)
			{
				if (this.TrainerRom != null)
				{
					string trainerAddr = "_ffe";
					File.WriteAllBytes(dir + "\\" + saveNoExt + trainerAddr + ".bin", this.TrainerRom);
				}
			}
			#endregion

			#region PRG
			if (this.Header.PRGbyteCount > 0)
			{
				string prgAddr = "_prg_" + prgItem.Label;
				// If the EPROM is at least the PRG size, the data is repeated to fill it, and _xN
				// records the repeat count when it is above one; _s marks byte-swapped output.
				if (prgItem.ByteLength >= this.PRGbyteCount)
				{
					int multiples = 0;
					var data = RepeatToLength(PRGrom, prgItem.ByteLength, out multiples);
					if (multiples > 1)
					{
						prgAddr += "_x" + multiples;
					}

					if (prgItem.Swap)
					{
						data = BinTools.Swap(data);
						prgAddr += "_s";
					}

					File.WriteAllBytes(dir + "\\" + saveNoExt + prgAddr + ".bin", data);
				}
				else if (PRGbyteCount > prgItem.ByteLength)
				{
					// A larger PRG is split into pieces named _i_of_N; a piece shorter than the
					// EPROM is repeated to fill it and marked with its repeat count.
					var output = ROM.DivideToLength(PRGrom, prgItem.ByteLength);
					for (int i = 0; i < output.Count; i++)
					{
						string tmp = String.Format("{0}_{1}_of_{2}", prgAddr, i + 1, output.Count);
						byte[] outItem = output[i];
						if (outItem.Length < prgItem.ByteLength)
						{
							int mult;
							outItem = RepeatToLength(outItem, prgItem.ByteLength, out mult);
							tmp = tmp + "_x" + mult;
						}

						if (prgItem.Swap) { outItem = BinTools.Swap(outItem); tmp += "_s"; }
						File.WriteAllBytes(dir + "\\" + saveNoExt + tmp + ".bin", outItem);
					}
				}
			}
			#endregion

			#region CHR
			// CHR output depends on the header's ChrRomPages, so an image with none writes no CHR
			// file.
			if (this.Header.ChrRomPages > 0)
			{
				string chrAddr = "_chr_" + chrItem.Label;
				if (chrItem.ByteLength >= this.CHRbyteCount)
				{
					int multiples = 0;
					var data = RepeatToLength(this.CHRrom, chrItem.ByteLength, out multiples);
					if (multiples > 1)
					{
						chrAddr += "_x" + multiples;
					}

					if (chrItem.Swap)
					{
						data = BinTools.Swap(data);
						chrAddr += "_s";
					}

					File.WriteAllBytes(dir + "\\" + saveNoExt + chrAddr + ".bin", data);
				}
				else if (this.CHRbyteCount > chrItem.ByteLength)
				{
					var output = ROM.DivideToLength(this.CHRrom, chrItem.ByteLength);
					for (int i = 0; i < output.Count; i++)
					{
						string tmp = String.Format("{0}_{1}_of_{2}", chrAddr, i + 1, output.Count);
						byte[] outItem = output[i];
						if (outItem.Length < chrItem.ByteLength)
						{
							int mult;
							outItem = RepeatToLength(outItem, chrItem.ByteLength, out mult);
							tmp = tmp + "_x" + mult;
						}

						if (chrItem.Swap) { outItem = BinTools.Swap(outItem); tmp += "_s"; }
						File.WriteAllBytes(dir + "\\" + saveNoExt + tmp + ".bin", outItem);
					}
				}
			}
			#endregion

			#region Misc
			if (outputExtras)
			{
				if (MiscRoms?.Count > 0)
				{
					var names = new List<string>();
					
					// Names follow the order in which LoadRom adds the extras: INST ROM, PROM
					// data, then counter data for PlayChoice, and a single block otherwise.
					if (Header.Platform == iNESHeader.PlatformOption.Playchoice10)
					{
						names.Add("pc10_inst");
						names.Add("pc10_data");
						names.Add("pc10_counterout");
					}
					else if (Header.Mapper == 86)
					{
						names.Add("speech");
					}
					else
					{
						names.Add("pic16c54");
					}

					int index = 0;
					foreach (var misc in MiscRoms)
					{
						var rName = names.Count >= index ? names[index] : misc.FileName;
						File.WriteAllBytes(String.Format("{0}\\{1}_{2}.bin", dir, saveNoExt, rName), misc.Data);
						index += 1;
					}
				}
			}
			#endregion

			#region Embedded Title
			if (outputExtras)
			{
				if (EmbeddedTitleData != null)
				{
					File.WriteAllBytes(dir + "\\" + saveNoExt + "_title.bin", this.EmbeddedTitleData);
				}
			}
			#endregion
			return true;
		}

		/// <summary>
		/// Compares the first four bytes with IDENTIFIER; a shorter buffer fails instead of
		/// throwing.
		/// </summary>
		public static bool Validate(byte[] buffer)
		{
			if (buffer.Length < IDENTIFIER.Length) return false;
			for (int i = 0; i < IDENTIFIER.Length; i++)
			{
				if (buffer[i] != IDENTIFIER[i]) return false;
			}

			return true;
		}


	}

}
