namespace PrivoRo.Utilities
{
    /// <summary>
    /// The Mode handed to favourite-list procedures: Active adds the item, InActive removes it.
    /// </summary>
    public enum StorePSStatusId
    {
        InActive = 0,
        Active = 1
    }
}
