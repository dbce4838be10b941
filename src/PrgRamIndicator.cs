/*
 * Builds the sixteen PRG RAM size choices, one per 4-bit header indicator 0 to 15, each pairing
 * the indicator with its byte count from iNESHeader20.LookupRamByteCount and a label; ToString
 * returns that label for display.
 */
using System.Collections.Generic;
using System.Linq;

namespace famiROM
{
    public class PrgRamIndicator
    {
        public int Value { get; set; }
        public int Bytes { get; set; }
        public string Label { get; set; }

        public PrgRamIndicator() { }

        public static PrgRamIndicator[] GetList()
        {
            List<PrgRamIndicator> indicators = new List<PrgRamIndicator>();
            for (int i = 0; i <= 15; i++)
            {
                indicators.Add(new PrgRamIndicator { Value = i, Bytes = iNESHeader20.LookupRamByteCount(i), Label = Eprom.ShortLabel(iNESHeader20.LookupRamByteCount(i)) });
            }
            return indicators.ToArray();
        }

        public override string ToString()
        {
            return this.Label;
        }
    }
}
