namespace AlreRex
{
    /// <summary>
    /// Coclass interface: it carries IArmDB's Guid and adds no members, and CoClass lets callers
    /// write `new ArmDB()`, which creates an ArmDBClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("A8007D12-2456-11D6-8B07-70A34FC10000")]
    [System.Runtime.InteropServices.CoClass(typeof(ArmDBClass))]
    public interface ArmDB : IArmDB
    {
    }
}
