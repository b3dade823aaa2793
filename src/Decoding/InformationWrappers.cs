/// <summary>The Power Constraint element (32): its one octet is the local power constraint in dB.</summary>
public static class InformationWrappers
{
    public sealed class InformationWrapper
    {
        public InformationElements.InformationElement Element;

        public InformationWrapper(InformationElements.InformationElement element)
        {
            Element = element;
        }

        public byte GetValue()
        {
            return Element.ItsData[0];
        }
    }
}
