namespace PrivoRo.Models.Beats
{
    /// <summary>
    /// Names the member the signed-in user wants to exchange beats with: by user id, or by the
    /// user code shown on that member's profile.
    /// </summary>
    public class BeatsExchangeUserDetailViewModel
    {
        public long UserId { get; set; }
        public long UserCode { get; set; }
    }
}
