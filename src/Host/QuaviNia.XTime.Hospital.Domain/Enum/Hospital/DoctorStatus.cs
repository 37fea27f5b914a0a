/*
 * Doctor status enum; Added is the only value, 0.
 */
namespace QuaviNia.XTime.Hospital.Enum.Hospital
{
    public enum DoctorStatus
    {
        Added
    }
}
