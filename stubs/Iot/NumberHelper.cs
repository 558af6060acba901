// Stand-in for Iot.Device.Common.NumberHelper (package Iot.Device.Bindings), whose Dec2Bcd is
// internal in the only version served; packs 0-99 as two BCD digits.
namespace Iot.Device.Common
{
    public static class NumberHelper
    {
        public static byte Dec2Bcd(int value)
        {
            return (byte)(((value / 10) << 4) | (value % 10));
        }
    }
}
