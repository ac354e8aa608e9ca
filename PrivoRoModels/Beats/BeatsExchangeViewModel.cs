namespace PrivoRo.Models.Beats
{
    /// <summary>
    /// A payment of beats from the signed-in user to another member.
    /// </summary>
    public class BeatsExchangeViewModel
    {
        public long PayToUserId { get; set; }
        public float Beats { get; set; }
    }
}
