/// <summary>
/// A control that lists case associates of one associate type only.
/// </summary>
public interface IAssociateTypeFilter
{
    void SetAssociateType(string pAssociateType);
}
