/*
 * Maps small option enums to display strings and builds a limiting mode from three flags. Each
 * ToString overload switches on its enum and lets the default branch cover both the one remaining
 * named member and any undefined value cast to the enum. SelectBitLim relies on the declaration
 * order of BitLimConstants, which makes each member's value a 3-bit code.
 */
namespace DotNETRoutines
{
    public class Constants
    {
        public static string ToString(WindowConstants Value)
        {
            switch(Value)
            {
                case WindowConstants.wndBH4:
                    return "Blackman-Harris";
                case WindowConstants.wndHanning:
                    return "Hanning";
                // wndNone and any value outside the enum both land here.
                default:
                    return "None";
            }
        }

        public enum NumberFormats:int
        {
            TwosComplement = 0,
            OffsetBinary = 1
        }

        public static string ToString(NumberFormats Value)
        {
            switch(Value)
            {
                case NumberFormats.OffsetBinary:
                    return "Offset Binary";
                // TwosComplement and any other numeric value fall through here, so an undefined
                // format reads as two's complement.
                default:
                    return "Two's Complement";
            }
        }

        public enum WindowConstants:int
        {
            wndNone,
            wndBH4,
            wndHanning
        }

        /// <summary>
        /// Values are powers of ten from 1 to 10^12; the long backing is needed because ps exceeds
        /// the int range.
        /// </summary>
        public enum TimeUnits:long
        {
            s = 1L,
            ms = 1000L,
            us = 1000000L,
            ns = 1000000000L,
            ps = 1000000000000L
        }

        /// <summary>
        /// GHz at 10^9 still fits in int, whose maximum is about 2.1 billion.
        /// </summary>
        public enum FreqUnits:int
        {
            Hz = 1,
            kHz = 1000,
            MHz = 1000000,
            GHz = 1000000000
        }

        /// <summary>
        /// Declaration order matters: the implicit values 0 to 7 make bit 2 the first letter (s/u),
        /// bit 1 the second (c/w) and bit 0 the third (r/t), which SelectBitLim depends on, so
        /// reordering members breaks that mapping.
        /// </summary>
        public enum BitLimConstants
        {
            scr,
            sct,
            swr,
            swt,
            ucr,
            uct,
            uwr,
            uwt
        }

        public static string ToString(BitLimConstants Value)
        {
            switch(Value)
            {
                case BitLimConstants.scr:
                    return "Signed, Clipped, Rounded";
                case BitLimConstants.sct:
                    return "Signed, Clipped, Truncated";
                case BitLimConstants.swr:
                    return "Signed, Wrapped, Rounded";
                case BitLimConstants.swt:
                    return "Signed, Wrapped, Truncated";
                case BitLimConstants.ucr:
                    return "Unsigned, Clipped, Rounded";
                case BitLimConstants.uct:
                    return "Unsigned, Clipped, Truncated";
                case BitLimConstants.uwr:
                    return "Unsigned, Wrapped, Rounded";
                // Only uwt (7) is left for this branch, but undefined values also get this text.
                default:
                    return "Unsigned, Wrapped, Truncated";
            }
        }

        public static BitLimConstants SelectBitLim(bool Unsigned, bool Wrapped, bool Truncated)
        {
            // Example: Unsigned=true, Wrapped=false, Truncated=true gives 4|0|1 = 5, which is uct.
            return (BitLimConstants)((Unsigned ? 4 : 0) | (Wrapped ? 2 : 0) | (Truncated ? 1 : 0));
        }
    }
}
