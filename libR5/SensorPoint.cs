namespace libR5
{
    /// <summary>
    /// One point of a sensor curve: the input reading (a whole number in the sensor's unit) and
    /// the value it stands for, in tenths.
    /// </summary>
    public class SensorPoint
    {
        public SensorPoint(int input, int value)
        {
            Input = input;
            Value = value;
        }
        /// <summary>
        /// From the texts the points table and the sensor file show: the input as a whole number
        /// ("" or no number gives 0), the value as decimal text ("23.5" gives 235).
        /// </summary>
        public SensorPoint(string input, string value)
        {
            int i;
            int.TryParse(input.Trim(), out i);
            Input = i;
            Value = Syntax.IntValueFromDecimalString(value);
        }
        public int Input { get; set; }
        public int Value { get; set; }
    }
}
