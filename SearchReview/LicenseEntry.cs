/*
 * One license row: a serial number and its company.
 */
namespace SearchReview;

public class LicenseEntry
{
    public string Company { get; set; }
    public string SerialNumber { get; set; }
}
