using System.Collections.Generic;

namespace libR5
{
    /// <summary>
    /// One row of a screen menu. The rows form a tree by their levels: a row is a child of the
    /// nearest row above it with a lower level. The item shows an element's value (brief) or the
    /// clock on the digits, its lamps on the lamp places, and may put a fixed segment pattern
    /// (a mask) on any digit instead of what the digit would show.
    /// </summary>
    public class MENUitem
    {
        /// <summary>One lamp for each lamp place of the largest screen.</summary>
        public const int lampsCount = 8;

        public MENUitem()
        {
            lamps = new List<MenuLampUnit>();
            for (int i = 0; i < lampsCount; i++) lamps.Add(new MenuLampUnit());
        }

        /// <summary>The element shown, "" for none.</summary>
        public string brief { get; set; } = "";
        public MenuItemType Type { get; set; }
        /// <summary>The depth in the menu tree, 0 for the top rows.</summary>
        public int level { get; set; }
        public List<MenuLampUnit> lamps { get; }
        /// <summary>The clock has no masks; every other item may mask its digits.</summary>
        public bool CanBeMasked
        {
            get { return Type != MenuItemType.time; }
        }
        /// <summary>Shows the value without its decimal point.</summary>
        public bool HideComa { get; set; }
        /// <summary>The masks' segments: digit d owns bits d*8..d*8+7, one per segment.</summary>
        public long maskArray { get; set; }
        /// <summary>Bit d set: digit d shows its mask.</summary>
        public int maskEnableBits { get; set; }
        /// <summary>The board returns from this item to the first one after the screen timeout.</summary>
        public bool TimeoutEnabled { get; set; }
        /// <summary>The row the encoder goes to when turned clockwise.</summary>
        public byte CW { get; set; }
        /// <summary>The row the encoder goes to when turned counter-clockwise.</summary>
        public byte CCW { get; set; }
        /// <summary>The row the encoder goes to when pressed.</summary>
        public byte click { get; set; }

        /// <summary>The segments of digit's mask, bit n for segment weight n.</summary>
        public byte Mask(int digit)
        {
            return (byte)(maskArray >> digit * 8);
        }

        public bool MaskEnabled(int digit)
        {
            return (maskEnableBits >> digit & 1) != 0;
        }

        /// <summary>Turns digit's mask on or off; turning it off also clears its segments.</summary>
        public void SetMask(int digit, bool enabled)
        {
            if (enabled)
                maskEnableBits |= 1 << digit;
            else
            {
                maskEnableBits &= ~(1 << digit);
                maskArray &= ~(0xFFL << digit * 8);
            }
        }
    }
}
