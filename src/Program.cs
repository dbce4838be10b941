using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace famiROM
{
    static class Program
    {
        /// <summary>
        /// 2 MiB in bytes, the size of the largest NES 2.0 RAM indicator.
        /// </summary>
        public const int RAM2MB = 64 << 15;

        [STAThread]
        static void Main()
        {
            Application.Run(new Edit2());
        }

        /// <summary>
        /// The value's Description text, else its name, or its number where no member names it.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? value.ToString() : description.Description;
        }
    }
}
