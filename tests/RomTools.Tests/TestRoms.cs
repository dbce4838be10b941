using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using famiROM;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RomTools.Tests
{
    /// <summary>
    /// Builds .nes files for the tests in a folder of their own.
    /// </summary>
    static class TestRoms
    {
        public static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "romtools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A repeatable pattern, so that parts and their order can be told apart.
        /// </summary>
        public static byte[] Pattern(int length, int seed)
        {
            return Enumerable.Range(0, length).Select(i => (byte)(i * seed + i / 256)).ToArray();
        }

        public static string Write(string dir, string name, params byte[][] parts)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllBytes(path, parts.SelectMany(p => p).ToArray());
            return path;
        }

        /// <summary>
        /// An iNES header: signature, then bytes 4 to 15 as given.
        /// </summary>
        public static byte[] Header(params byte[] bytes4to15)
        {
            var header = new byte[16];
            iNES.IDENTIFIER.CopyTo(header, 0);
            bytes4to15.CopyTo(header, 4);
            return header;
        }

        public static iNES Load(string path)
        {
            var rom = new iNES();
            rom.LoadRom(path);
            return rom;
        }
    }

    /// <summary>
    /// The editor window, with its controls found by name and its private members reached by
    /// reflection, since its file dialogs cannot be answered in a test.
    /// </summary>
    sealed class Editor : IDisposable
    {
        public readonly Edit2 Form = new Edit2();

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public object Field(string name)
        {
            return typeof(Edit2).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(Edit2).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// What the open button does once its dialog has a file.
        /// </summary>
        public void Open(string path)
        {
            var rom = (ROM)Call("GetFile", path);
            Call("ResetEverything");
            Form.OpenRom(rom);
        }

        public TempRomData Working { get { return (TempRomData)Field("_workingData"); } }

        public string Status { get { return ((ToolStripStatusLabel)Field("toolStripStatusLabel1")).Text; } }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
