/*
 * Declares two plain enums with default numbering from zero: the kinds of related data, and the
 * well-known field names.
 */
namespace IXRIRIX.Common.CrmAddin
{
    public enum RelatedDataKind
    {
        Communication,
        Other,
    }

    public enum FieldWellKnownName
    {
        Other,
        Email,
        Web,
        CallTo,
        Phone1,
        Phone2,
        Phone5,
        Notes,
    }
}
