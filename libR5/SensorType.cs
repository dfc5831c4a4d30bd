namespace libR5
{
    /// <summary>
    /// What an analog input measures from a sensor; the index into SENSOR.unitsText and
    /// SENSOR.Icons.
    /// </summary>
    public enum SensorType
    {
        voltage,
        resistance,
        current,
    }
}
