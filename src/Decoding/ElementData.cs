public static class ElementData
{
    #region Others 

    public sealed class InformationElementEntry
    {
        public InformationElementEntry(InformationElements.InformationElement iei)
        {
            infoElement = iei;
        }

        public InformationElements.InformationElement infoElement;
        private ByteBitArray elementBits;
        private int? firstValue;
        private int? secondValue;
        private int? thirdValue;
        private int? fourthValue;

        // The Transmit Power Information octet of the VHT Transmit Power Envelope element.
        public ByteBitArray TransmitPowerInfo() => elementBits ??= new ByteBitArray(new[] { infoElement.ItsData[0] });

        // Local maximum transmit power for 20, 40 and 80 MHz, in steps of 0.5 dBm; null when the element lacks it.
        public int? MaxPower20() => firstValue ??= TransmitPowerAt(1);

        public int? MaxPower40() => secondValue ??= TransmitPowerAt(2);

        public int? MaxPower80() => thirdValue ??= TransmitPowerAt(3);

        private int? TransmitPowerAt(int offset) => infoElement.ItsData.Length > offset ? (sbyte)infoElement.ItsData[offset] : null;
    }

    public sealed class ByteBitArray
    {
        public ByteBitArray(byte[] bitmap)
        {
            rawBytes = bitmap;
            bits = WlanHelpers.ToBitArray(rawBytes);
        }

        public System.Collections.BitArray bits;
        public byte[] rawBytes;
    }
    #endregion Others 
}
