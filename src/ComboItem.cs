namespace famiROM
{
    /// <summary>
    /// A combo box item: the text shown and the value it stands for.
    /// </summary>
    public class ComboItem<TLabel, TValue>
    {
        public TLabel Label { get; set; }
        public TValue Value { get; set; }

        public ComboItem(TLabel label, TValue value)
        {
            Label = label;
            Value = value;
        }
    }
}
