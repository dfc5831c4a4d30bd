namespace libR5
{
    /// <summary>
    /// What a screen menu item shows. MenuItem, Koef and SetClock are the names of the item
    /// kinds offered to the user: a value (an element), a coefficient and the clock.
    /// </summary>
    public enum MenuItemType
    {
        /// <summary>The value of an element.</summary>
        element,
        /// <summary>The value of a board's analog input.</summary>
        device,
        /// <summary>The board's clock: hours, minutes and the weekday.</summary>
        time,
        subscreen,
        toScreen,
        Koef,
        MenuItem = element,
        SetClock = time,
    }
}
