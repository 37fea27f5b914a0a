/*
 * Doctor title enum; Assistant is the only value, 0.
 */
namespace QuaviNia.XTime.Hospital.Enum.Hospital
{
    public enum PositionalTitle
    {
        Assistant
    }
}
