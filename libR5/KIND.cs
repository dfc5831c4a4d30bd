namespace libR5
{
    // element kinds: the names of the icon table (FormBoard.CreateElementsIconTextDictionary)
    public enum KIND
    {
        variable = -1,
        constant = -2,
        OUT_digit = 0,
        OUT_PWM,
        OUT_analog,
        IN_analog,
        IN_digit,
        IN_photoI,
        Thermometer,
        Counter,
        FreqMeter,
    }
}
