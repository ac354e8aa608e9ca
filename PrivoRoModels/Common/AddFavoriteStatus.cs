namespace PrivoRo.Models.Common
{
    /// <summary>
    /// Mode of the AddOrRemove...FavoriteList procedures.
    /// </summary>
    public enum AddFavoriteStatus
    {
        Remove = 0,
        Add = 1
    }
}
