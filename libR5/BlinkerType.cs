namespace libR5
{
    /// <summary>
    /// How a screen lamp lights over the ten ticks of the preview: steady never goes dark,
    /// blinkLed is dark on every other tick, dim is lit on one tick in ten, on is dark on one
    /// tick in ten. The onbeep kinds are flashes the board times itself (0.2 s, 0.5 s in two
    /// phases); the preview shows them steady.
    /// </summary>
    public enum BlinkerType
    {
        steady,
        blinkLed,
        dim,
        on,
        onbeep,
        onbeepC,
        onbeepCE,
    }
}
