/*
 * Education level for doctors; Junior is the only value, 0.
 */
namespace QuaviNia.XTime.Hospital.Enum.Hospital
{
    public enum EducationType
    {
        Junior
    }
}
