namespace famiROM
{
    /// <summary>
    /// A combo box item: the text shown and the value it stands for.
    /// </summary>
    public class f<TLabel, TValue>
    {
        public TLabel Label { get; set; }
        public TValue Value { get; set; }

        public f(TLabel label, TValue value)
        {
            Label = label;
            Value = value;
        }
    }
}
