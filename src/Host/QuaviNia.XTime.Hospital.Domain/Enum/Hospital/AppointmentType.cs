/*
 * Appointment type for doctors; Branch is the only value, 0.
 */
namespace QuaviNia.XTime.Hospital.Enum.Hospital
{
    public enum AppointmentType
    {
        Branch
    }
}
