/*
 * Holds the PRG, CHR and misc rom binaries as lists and the trainer and title as single binaries.
 */
using System.Collections.Generic;

namespace famiROM
{
    /// <summary>
    /// The binaries the editor assembles into a rom on save.
    /// </summary>
    public class TempRomData
    {
        public List<Bin> prgBin { get; set; }
        public List<Bin> chrBin { get; set; }
        public List<Bin> miscRoms { get; set; }
        public Bin trainerBin { get; set; }
        public Bin titleBin { get; set; }

        public TempRomData()
        {
            // Clear gives every list a new empty instance and sets both single binaries to null,
            // so a new object and a cleared one are in the same state.
            Clear();
        }

        public void Clear()
        {
            prgBin = new List<Bin>();
            chrBin = new List<Bin>();
            miscRoms = new List<Bin>();
            trainerBin = null;
            titleBin = null;
        }
    }
}
