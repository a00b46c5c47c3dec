/*
 * Adds no members beyond its generated base class and interface.
 */
namespace att.business.bo{
    public class AttRawRecordBO:DefaultAttRawRecordBO,att.business.bi.AttRawRecordBI
    {
    }
}
