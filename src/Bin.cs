/*
 * Pairs a file name with a byte array, both freely settable.
 */
using System;

namespace famiROM {
    public class Bin {

        public String FileName { get; set; }
        public byte[] Data { get; set; }

        public Bin() { }
    }
}
